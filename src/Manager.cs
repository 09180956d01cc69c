/*
 * Runs one game in the main scene. Panels spawn one at a time at an interval that shrinks with
 * level, and only the target panel has its collider on. Start spawns the first panel and pauses
 * behind a help overlay. Update redraws labels and the bar, spawns panels, recomputes the interval
 * and handles button taps. setTargetPanel passes the turn to the next numbered panel and scores,
 * and procGameOver pauses and saves the best. Time.timeScale acts as the pause switch, so the
 * interstitial countdown runs on real time.
 */
using UnityEngine;
using System.Collections;

public class Manager : MonoBehaviour {
	// 定数
	private float set_panel_def_time = 0.7f; 		//パネルを生成する間隔（初期）
	private int render_sort_num = 100; 				//表示順（パネルが多い時に前のパネルに被らないように表示順のキーを設定）
	
	// GUIText
	public GUIText LevelLbl;
	public GUIText ScoreLbl;
	public GUIText LevelLblTitle;
	public GUIText ScoreLblTitle;

	// 音
	AudioSource BGM;
	AudioSource BREAK_SND;
	
	// バー
	public GameObject Bar0;
	public GameObject Bar10;
	public GameObject Bar20;
	public GameObject Bar30;
	public GameObject Bar40;
	public GameObject Bar50;
	public GameObject Bar60;
	public GameObject Bar70;
	public GameObject Bar80;
	public GameObject Bar90;
	public GameObject Bar100;
	
	
	// 開始・停止ボタン
	public GameObject stop_on_bt;
	public GameObject stop_off_bt;
	
	// ゲームオーバー
	private GameObject gameover_popup;
	
	// ヘルプ
	private bool is_help_view;
	
	// パネル生成
	private float set_panel_timer;
	/// <summary>
	/// The number the next spawned panel takes as its name, counting up from 1. Panels are later
	/// found by these names.
	/// </summary>
	public int panel_count = 1;
	/// <summary>
	/// Panels cut so far. This is the score shown, the value saved as best and the input to
	/// level-ups.
	/// </summary>
	public int clear_count = 0;
	public int level = 1;
	
	// パネルを切れるか
	private Vector3 swipe_start_pos;
	private Vector3 swipe_end_pos;
	
	// ベストスコア
	private int best_score;
	
	// 現在の切れるパネル
	public string target_obj_name;
	
	// 新記録
	private bool is_newrecord_anim;
	
	// 次Levelアップまでの間隔
	private int now_level_count  = 0;
	/// <summary>
	/// Cut counts at the start and end of the current level; setBar maps this range onto the bar.
	/// Level 1 runs from 0 to 10.
	/// </summary>
	private int next_level_count = 10;
	
	// ヘルプ
	private GameObject how_to_obj;
	
	
	private GoogleAnalyticsV3 googleAnalytic;
	/// <summary>
	/// startTime is scaled Time.time, so time spent paused is not counted in the stay time logged
	/// on destroy.
	/// </summary>
	private float startTime;
	private float realTime;
	
	/// <summary>
	/// Armed with a 2-second countdown by the pause button and by procGameOver. It is cleared when
	/// it fires or when play resumes.
	/// </summary>
	private bool isShowInterstitial;
	
	private float countDownInterstitial;
	// Use this for initialization
	void Awake () {
		level      = 1;
		clear_count = 0;
		panel_count = 1;
		// Time.timeScale is global and survives scene loads, and pause or game over may have left
		// it at 0.
		Time.timeScale = 1;
		// The first spawn countdown uses the 0.7 s initial interval. Update recomputes the
		// interval every frame from level.
		set_panel_timer = set_panel_def_time;
		
		Bar0.SetActiveRecursively(true);
		Bar10.SetActiveRecursively(false);
		Bar20.SetActiveRecursively(false);
		Bar30.SetActiveRecursively(false);
		Bar40.SetActiveRecursively(false);
		Bar50.SetActiveRecursively(false);
		Bar60.SetActiveRecursively(false);
		Bar70.SetActiveRecursively(false);
		Bar80.SetActiveRecursively(false);
		Bar90.SetActiveRecursively(false);
		Bar100.SetActiveRecursively(false);

		
		// Needs at least two AudioSource components on this object, in this order: music, then
		// break sound.
		AudioSource[] audio_sources = GetComponents<AudioSource>();
		BGM = audio_sources[0];
		BREAK_SND = audio_sources[1];

	}
	void Start () {

		// The first panel is spawned before the pause; with panel_count at 1 it becomes the target
		// at once. best_score is still 0 here, so no new-record popup can appear.
		setPanel ();

		best_score = PlayerPrefs.GetInt ("BestScore");
		// Paused until the help overlay is tapped. Update keeps running, but Time.deltaTime is 0,
		// so no panel spawns.
		Time.timeScale = 0;
		how_to_obj = (GameObject)Instantiate (Resources.Load ("Prefabs/how_to"));
		how_to_obj.transform.position = new Vector2 (0.0f, 1.0f);
		
		
		is_help_view = true;
		
		stop_off_bt.SetActiveRecursively (true);
		stop_on_bt.SetActiveRecursively (false);
		
		googleAnalytic = GoogleAnalyticsManager.instance.googleAnalytics;
				startTime = Time.time;
				googleAnalytic.LogScreen ("Main");
				realTime = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update () {

		setBar ();

		
		// LVと得点
		if (is_help_view) {
			LevelLbl.text = string.Empty;
			ScoreLbl.text = string.Empty;
			LevelLblTitle.text = string.Empty;
			ScoreLblTitle.text = string.Empty;
		}
		else {
			LevelLbl.text = string.Empty + level;
			ScoreLbl.text = string.Empty + clear_count;
			LevelLblTitle.text = "等级";
			ScoreLblTitle.text = "得分";
		}
		
		
		
		//パネルを生成
		procSetPanelTimer ();
		
		
		//スピードを改善
		if (level == 1) {
			// The spawn timer may already have been refilled earlier in this frame with the
			// previous interval, so a level change takes effect from the spawn after that.
			set_panel_def_time = 0.7f;
		}
		else if (level == 2) {
			set_panel_def_time = 0.65f;
		}
		else if (level == 3) {
			set_panel_def_time = 0.6f;
		}
		else if (level == 4) {
			set_panel_def_time = 0.55f;
		}
		else if (level == 5) {
			set_panel_def_time = 0.50f;
		}
		else if (level == 6) {
			set_panel_def_time = 0.45f;
		}
		else if (level == 7) {
			set_panel_def_time = 0.40f;
		}
		else if (level == 8) {
			set_panel_def_time = 0.35f;
		}
		else if (level == 9) {
			set_panel_def_time = 0.30f;
		}
		else if (level == 10) {
			set_panel_def_time = 0.25f;
		}
		else {
			set_panel_def_time = 0.20f;
		}




		// Example: level 1 gives 0.7 - 0.3 = 0.4 s between panels, level 5 gives 0.2 s and level 8
		// gives 0.05 s.
		set_panel_def_time -= 0.3f;
		// Never below level 8's 0.05 s: from level 9 on, the value less 0.3 is 0 or below and a
		// panel would come every frame.
		if (set_panel_def_time < 0.05f) {
			set_panel_def_time = 0.05f;
		}
		
		// A tap is tested at its world position with a point overlap. Only the four names below
		// react; panels, named by number, fall through.
		if (Input.GetMouseButtonDown(0)) {
		
			Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Collider2D target = Physics2D.OverlapPoint(pos);
			
			if(target) {
				GameObject obj = target.transform.gameObject;
				switch (obj.name) {
				// gameover_popup holds whichever popup was made last (game over, level-up or new
				// record), so only that one is destroyed here.
				case "play_button" :
					
					Application.LoadLevel ("Main");
					
					Destroy (gameover_popup);
					
					Time.timeScale = 1;

					break;
					
				// Starts play: time resumes, and the labels, already drawn blank this frame, fill
				// in from the next frame.
				case "how_to(Clone)" :
					
					Destroy (how_to_obj);
					Time.timeScale = 1;
					is_help_view = false;

					break;
					
				// Pausing also arms a 2-second real-time countdown to an interstitial. Tapping
				// resume before it ends cancels it.
				case "pausenormalred": 
					Debug.Log("pausenormalred");
					stop_off_bt.SetActiveRecursively (false);
					stop_on_bt.SetActiveRecursively (true);
					isShowInterstitial = true;
					countDownInterstitial = 2.0f;
					Time.timeScale = 0;

					break;
					
				case "pausedisabled": 
						isShowInterstitial = false;
						Debug.Log("hpausedisabled");
					stop_off_bt.SetActiveRecursively (true);
					stop_on_bt.SetActiveRecursively (false);
					Time.timeScale = 1;
						
					break;

					
				}
			}
			
		}
		// Uses real time because Time.deltaTime is 0 while paused. realTime is refreshed at the
		// end of each Update, so each step removes one frame's length; at 60 frames per second
		// that is about 120 frames.
		if (isShowInterstitial) {
			countDownInterstitial-=Time.realtimeSinceStartup - realTime;
			if(countDownInterstitial<=0.0f){
				isShowInterstitial = false;
				ShowInterstitial();
			}
		}
		realTime = Time.realtimeSinceStartup;
	}
	void ShowInterstitial()
	{
		Debug.LogError("ShowInterstitialAd");
		DomobController.instance.ShowInterstitialAd();
	}
	
	/// <summary>
	/// Eases Time.timeScale from start to end over time real seconds, one step per frame, so it
	/// keeps moving while the scale is 0. For example, 0 to 1 over 0.5 s gives about 0.5 after 0.25
	/// s. If time is 0 or less, the scale jumps straight to end.
	/// </summary>
	IEnumerator ScaleTime(float start, float end, float time)
	{
		float lastTime = Time.realtimeSinceStartup;
		float timer = 0;
		while (timer < time)
		{
			Time.timeScale = Mathf.Lerp(start, end, timer / time);
			timer += Time.realtimeSinceStartup - lastTime;
			lastTime = Time.realtimeSinceStartup;
			yield return 0;
		}
		Time.timeScale = end;
	}
	
	//パネル生成時間処理
	private void procSetPanelTimer () {
		set_panel_timer -= Time.deltaTime;
		if (set_panel_timer <= 0.0f) {
			setPanel();
			// Refilled to the full interval rather than added to, so any overshoot is dropped and
			// at most one panel spawns per frame.
			set_panel_timer = set_panel_def_time;
		}
		
	}
	
	
	//パネル生成処理
	private void setPanel() {
		
		GameObject panel;
		// Gives 0 or 1, since the integer maximum is exclusive. 1 picks a left prefab and 0 a
		// right one.
		int type = Random.Range(0, 2);
		// Variant by level: levels 1 and 2 use 3, levels 3 and 4 use 1, levels 5 and 6 use 2,
		// levels 7 and 8 pick 1 or 2, and level 9 and up pick among 1, 2 and 3.
		if(level <= 2){
			if(type == 1){
				panel = (GameObject)Instantiate(Resources.Load("Prefabs/panel_l3"));
			}else{	
				panel = (GameObject)Instantiate(Resources.Load("Prefabs/panel_r3"));
			}
			
		}else if(level <= 4){
			if(type == 1){	
				panel = (GameObject)Instantiate(Resources.Load("Prefabs/panel_l1"));
			}else{	
				panel = (GameObject)Instantiate(Resources.Load("Prefabs/panel_r1"));
			}
		}else if(level <= 6){		
			if(type == 1){
				panel = (GameObject)Instantiate(Resources.Load("Prefabs/panel_l2"));
			}else{	
				panel = (GameObject)Instantiate(Resources.Load("Prefabs/panel_r2"));
			}
		}else if(level <= 8){
			int type_next = Random.Range(0, 2);
			if(type == 1){
				if(type_next == 1){
					panel = (GameObject)Instantiate(Resources.Load("Prefabs/panel_l1"));
				}else{
					panel = (GameObject)Instantiate(Resources.Load("Prefabs/panel_l2"));				
				}
			}else{
				if(type_next == 1){
					panel = (GameObject)Instantiate(Resources.Load("Prefabs/panel_r1"));				
				}else{
					panel = (GameObject)Instantiate(Resources.Load("Prefabs/panel_r2"));
				}
			}		
		}else{
			// Gives 0, 1 or 2. For example, type 0 with type_next 0 gives panel_r3.
			int type_next = Random.Range(0, 3);
			if(type == 1){
				if(type_next == 1){
					panel = (GameObject)Instantiate(Resources.Load("Prefabs/panel_l1"));
				}
				else if(type_next == 2){	
					panel = (GameObject)Instantiate(Resources.Load("Prefabs/panel_l2"));				
				}else{
					panel = (GameObject)Instantiate(Resources.Load("Prefabs/panel_l3"));	
				}
			}else{
				if(type_next == 1){
					panel = (GameObject)Instantiate(Resources.Load("Prefabs/panel_r1"));				
				}
				else if(type_next == 2){
					panel = (GameObject)Instantiate(Resources.Load("Prefabs/panel_r2"));
				}else{
					panel = (GameObject)Instantiate(Resources.Load("Prefabs/panel_r3"));	
				}
			}		
		}
		
		// Uses the same type as the prefab choice, so left prefabs always get l_panel and right
		// ones r_panel.
		if (type == 1) {
			panel.AddComponent<l_panel> ();	
		}else{
			panel.AddComponent<r_panel> ();	
			
		}
		panel.transform.position = new Vector2 (0.0f,1.5f);
		panel.transform.localScale = new Vector2 (0.2f, 0.2f);
		// The first panel gets 100, the next 99 and so on, so earlier panels draw in front of
		// later ones.
		panel.renderer.sortingOrder = render_sort_num;
		// Names run "1", "2", ... in spawn order; setTargetPanel parses them back to find the next
		// panel.
		panel.name = string.Empty + panel_count;
		
		// Only the first panel starts cuttable; later ones are enabled one at a time by
		// setTargetPanel, or here when the one before was cut before this one came.
		if (panel_count == 1 || panel.name == target_obj_name) {
			panel.GetComponent<BoxCollider2D>().enabled = true;
			target_obj_name = panel.name;
		}
		
		render_sort_num --;
		panel_count ++;
		
		// Compares cuts with the best score; the popup appears once per scene and never on a first
		// game with no saved best.
		if (is_newrecord_anim == false && clear_count > best_score && best_score > 0) {
			is_newrecord_anim = true;
			
			// This instance is named "new_record(Clone)", the name AnimFinished looks up to
			// destroy it. gameover_popup now points to it.
			gameover_popup = (GameObject)Instantiate (Resources.Load ("Prefabs/new_record"));
			
			
			gameover_popup.transform.position = new Vector2 (0.0f, 6.0f);
		}
	}
	
	
	//パネルを切ったときの処理
	public void setTargetPanel(string name) {
		// name must be a panel's numeric name, because int.Parse throws otherwise. Example:
		// cutting "5" makes "6" the target.
		int _num = int.Parse (name);
		_num ++;
		string target_name = string.Empty + _num;
		GameObject target = GameObject.Find (target_name);
		// Stored before the lookup result is checked. This stored name is what lets setPanel
		// recognise the panel when it spawns.
		target_obj_name = target_name;
		// GameObject.Find returns null if the next panel has not spawned yet; setPanel enables it
		// then.
		if (target) {
			target.GetComponent<BoxCollider2D>().enabled = true;
		}
		
		clear_count ++;
		//レベルアップ	
		
		bool is_level_up = false;
		
		// The thresholds 10, 20, 30, 40, 80, 120, 160, 200 and 400 raise level from 1 to 10. Each
		// also sets the bar range to run from this threshold to the next, for example 40 to 80 at
		// level 5.
		if (clear_count == 10) 
		{
			level ++;
			is_level_up = true;
			now_level_count = 10;
			next_level_count = 20;
		}
		else if (clear_count == 20) 
		{
			level ++;
			is_level_up = true;
			now_level_count = 20;
			next_level_count = 30;
		}
		else if (clear_count == 30) 
		{
			level ++;
			is_level_up = true;
			now_level_count = 30;
			next_level_count = 40;
		}
		else if (clear_count == 40) 
		{
			level ++;
			is_level_up = true;
			now_level_count = 40;
			next_level_count = 80;
		}
		else if (clear_count == 80) 
		{
			level ++;
			is_level_up = true;
			now_level_count = 80;
			next_level_count = 120;
		}
		else if (clear_count == 120) 
		{
			level ++;
			is_level_up = true;
			now_level_count = 120;
			next_level_count = 160;
		}
		else if (clear_count == 160) 
		{
			level ++;
			is_level_up = true;
			now_level_count = 160;
			next_level_count = 200;
		}
		else if (clear_count == 200) 
		{
			level ++;
			is_level_up = true;
			now_level_count = 200;
			next_level_count = 400;
		}
		else if (clear_count == 400) 
		{
			level ++;
			is_level_up = true;
			now_level_count = 400;
			// After the last threshold there is no next one; setBar shows the full bar from level
			// 10 on.
			next_level_count = 0;
		}
		
		if (is_level_up) {
			// This instance is named "levelup(Clone)", the name AnimFinished destroys. The bar
			// restarts at Bar0 for the new range.
			gameover_popup = (GameObject)Instantiate (Resources.Load ("Prefabs/levelup"));
			gameover_popup.transform.position = new Vector2 (0.0f, 6.0f);
			
			Bar0.SetActiveRecursively(true);
			Bar10.SetActiveRecursively(false);
			Bar20.SetActiveRecursively(false);
			Bar30.SetActiveRecursively(false);
			Bar40.SetActiveRecursively(false);
			Bar50.SetActiveRecursively(false);
			Bar60.SetActiveRecursively(false);
			Bar70.SetActiveRecursively(false);
			Bar80.SetActiveRecursively(false);
			Bar90.SetActiveRecursively(false);
			Bar100.SetActiveRecursively(false);
			
		}
		
	}
	
	
	//ゲームオーバー
	public void procGameOver () {
		// A scale of zero stops the spawn timer, while Update keeps running for taps and the
		// interstitial countdown.
		Time.timeScale = 0;
		BREAK_SND.PlayOneShot(BREAK_SND.clip);

		gameover_popup = (GameObject)Instantiate (Resources.Load ("Prefabs/gameover_popup"));

		gameover_popup.transform.position = new Vector2 (0.0f, 0.0f);


		// best_score is read only in Start and is not updated here, so later checks in this scene
		// still compare against the old best.
		if (clear_count > best_score) {
			PlayerPrefs.SetInt ("BestScore", clear_count);
		}
		isShowInterstitial = true;
		countDownInterstitial = 2.0f;
	}
	
	//リセット
	public void reset () {
		// Clears level, score, panel numbering and the spawn timer. The bar range, sort order,
		// target name and new-record flag keep their values.
		level = 1;
		clear_count = 0;
		panel_count = 1;
		set_panel_timer = set_panel_def_time;
	}
	
	

	private void setBar() {
		
		int _remainder = next_level_count - now_level_count;
		int _value = clear_count - now_level_count;
		
		// The division is done on integers before conversion to float, so result is a multiple of
		// 10. Example: range 40 to 80 with 57 cuts gives 170 / 40 = 4, so result is 40 and Bar40
		// shows. At level 10 the range is negative, and the check below overrides the result.
		float _value2 =  (_value * 10) / _remainder;
		
		int result = (int)(_value2 * 10); 
		
		
		if (result == 0) {
			
			Bar0.SetActiveRecursively(true);
			Bar10.SetActiveRecursively(false);
			Bar20.SetActiveRecursively(false);
			Bar30.SetActiveRecursively(false);
			Bar40.SetActiveRecursively(false);
			Bar50.SetActiveRecursively(false);
			Bar60.SetActiveRecursively(false);
			Bar70.SetActiveRecursively(false);
			Bar80.SetActiveRecursively(false);
			Bar90.SetActiveRecursively(false);
			Bar100.SetActiveRecursively(false);
			
		} else if (result == 10) {
			
			Bar0.SetActiveRecursively(false);
			Bar10.SetActiveRecursively(true);
			Bar20.SetActiveRecursively(false);
			Bar30.SetActiveRecursively(false);
			Bar40.SetActiveRecursively(false);
			Bar50.SetActiveRecursively(false);
			Bar60.SetActiveRecursively(false);
			Bar70.SetActiveRecursively(false);
			Bar80.SetActiveRecursively(false);
			Bar90.SetActiveRecursively(false);
			Bar100.SetActiveRecursively(false);
			
		} else if (result == 20) {
			
			Bar0.SetActiveRecursively(false);
			Bar10.SetActiveRecursively(false);
			Bar20.SetActiveRecursively(true);
			Bar30.SetActiveRecursively(false);
			Bar40.SetActiveRecursively(false);
			Bar50.SetActiveRecursively(false);
			Bar60.SetActiveRecursively(false);
			Bar70.SetActiveRecursively(false);
			Bar80.SetActiveRecursively(false);
			Bar90.SetActiveRecursively(false);
			Bar100.SetActiveRecursively(false);
			
		} else if (result == 30) {
			
			Bar0.SetActiveRecursively(false);
			Bar10.SetActiveRecursively(false);
			Bar20.SetActiveRecursively(false);
			Bar30.SetActiveRecursively(true);
			Bar40.SetActiveRecursively(false);
			Bar50.SetActiveRecursively(false);
			Bar60.SetActiveRecursively(false);
			Bar70.SetActiveRecursively(false);
			Bar80.SetActiveRecursively(false);
			Bar90.SetActiveRecursively(false);
			Bar100.SetActiveRecursively(false);
			
		} else if (result == 40) {
			
			Bar0.SetActiveRecursively(false);
			Bar10.SetActiveRecursively(false);
			Bar20.SetActiveRecursively(false);
			Bar30.SetActiveRecursively(false);
			Bar40.SetActiveRecursively(true);
			Bar50.SetActiveRecursively(false);
			Bar60.SetActiveRecursively(false);
			Bar70.SetActiveRecursively(false);
			Bar80.SetActiveRecursively(false);
			Bar90.SetActiveRecursively(false);
			Bar100.SetActiveRecursively(false);
			
		} else if (result == 50) {
			
			Bar0.SetActiveRecursively(false);
			Bar10.SetActiveRecursively(false);
			Bar20.SetActiveRecursively(false);
			Bar30.SetActiveRecursively(false);
			Bar40.SetActiveRecursively(false);
			Bar50.SetActiveRecursively(true);
			Bar60.SetActiveRecursively(false);
			Bar70.SetActiveRecursively(false);
			Bar80.SetActiveRecursively(false);
			Bar90.SetActiveRecursively(false);
			Bar100.SetActiveRecursively(false);
			
		} else if (result == 60) {
			
			Bar0.SetActiveRecursively(false);
			Bar10.SetActiveRecursively(false);
			Bar20.SetActiveRecursively(false);
			Bar30.SetActiveRecursively(false);
			Bar40.SetActiveRecursively(false);
			Bar50.SetActiveRecursively(false);
			Bar60.SetActiveRecursively(true);
			Bar70.SetActiveRecursively(false);
			Bar80.SetActiveRecursively(false);
			Bar90.SetActiveRecursively(false);
			Bar100.SetActiveRecursively(false);
			
		} else if (result == 70) {
			
			Bar0.SetActiveRecursively(false);
			Bar10.SetActiveRecursively(false);
			Bar20.SetActiveRecursively(false);
			Bar30.SetActiveRecursively(false);
			Bar40.SetActiveRecursively(false);
			Bar50.SetActiveRecursively(false);
			Bar60.SetActiveRecursively(false);
			Bar70.SetActiveRecursively(true);
			Bar80.SetActiveRecursively(false);
			Bar90.SetActiveRecursively(false);
			Bar100.SetActiveRecursively(false);
			
		} else if (result == 80) {
			
			Bar0.SetActiveRecursively(false);
			Bar10.SetActiveRecursively(false);
			Bar20.SetActiveRecursively(false);
			Bar30.SetActiveRecursively(false);
			Bar40.SetActiveRecursively(false);
			Bar50.SetActiveRecursively(false);
			Bar60.SetActiveRecursively(false);
			Bar70.SetActiveRecursively(false);
			Bar80.SetActiveRecursively(true);
			Bar90.SetActiveRecursively(false);
			Bar100.SetActiveRecursively(false);
			
		} else if (result == 90) {
			
			Bar0.SetActiveRecursively(false);
			Bar10.SetActiveRecursively(false);
			Bar20.SetActiveRecursively(false);
			Bar30.SetActiveRecursively(false);
			Bar40.SetActiveRecursively(false);
			Bar50.SetActiveRecursively(false);
			Bar60.SetActiveRecursively(false);
			Bar70.SetActiveRecursively(false);
			Bar80.SetActiveRecursively(false);
			Bar90.SetActiveRecursively(true);
			Bar100.SetActiveRecursively(false);
			
		} else if (result == 100) {
			
			Bar0.SetActiveRecursively(false);
			Bar10.SetActiveRecursively(false);
			Bar20.SetActiveRecursively(false);
			Bar30.SetActiveRecursively(false);
			Bar40.SetActiveRecursively(false);
			Bar50.SetActiveRecursively(false);
			Bar60.SetActiveRecursively(false);
			Bar70.SetActiveRecursively(false);
			Bar80.SetActiveRecursively(false);
			Bar90.SetActiveRecursively(false);
			Bar100.SetActiveRecursively(true);
			
		}
		
		
		
		// From level 10, the last, the full bar is forced on and ignores the value worked out above.
		if (level >= 10) {
			
			Bar0.SetActiveRecursively(false);
			Bar10.SetActiveRecursively(false);
			Bar20.SetActiveRecursively(false);
			Bar30.SetActiveRecursively(false);
			Bar40.SetActiveRecursively(false);
			Bar50.SetActiveRecursively(false);
			Bar60.SetActiveRecursively(false);
			Bar70.SetActiveRecursively(false);
			Bar80.SetActiveRecursively(false);
			Bar90.SetActiveRecursively(false);
			Bar100.SetActiveRecursively(true);
		}
		
		
	}

	void OnDestroy()
	{
		// Whole seconds of scaled time since Start, so paused and help time are left out. It is
		// logged only when googleAnalytic is set.
		long time =  (long)Mathf.Round (Time.time - startTime); 
		if (googleAnalytic != null) {

			googleAnalytic.LogTiming ("Stay", time, "Main", "Main");	
		}
	}
}
