/*
 * Runs the game-over scene. One second after Start it asks DomobController.instance for an
 * interstitial, reports the screen and time spent to GoogleAnalyticsV3, and loads "Main" when
 * play_btn is tapped.
 */
using UnityEngine;
using System.Collections;

public class GameOverManager : MonoBehaviour {
	
	private GoogleAnalyticsV3 googleAnalytic;
	private float startTime;
	// Use this for initialization
	void Start () {
		StartCoroutine (ShowInterstitial ());
		googleAnalytic = GoogleAnalyticsManager.instance.googleAnalytics;
				startTime = Time.time;
				googleAnalytic.LogScreen ("GameOver");
	}
	
	IEnumerator ShowInterstitial()
	{
		// WaitForSeconds counts scaled time, so the delay does not advance while Time.timeScale
		// stays 0.
		yield return new WaitForSeconds(1.0f);
		DomobController.instance.ShowInterstitialAd();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			Collider2D target = Physics2D.OverlapPoint(pos);
			if(target) {
				GameObject obj = target.transform.gameObject;
				switch (obj.name) {
				case "play_btn":
					Application.LoadLevel("Main");
					break;
				}

			}

		}
	}
		void OnDestroy()
		{
				// Whole seconds of scaled time since Start.
				long time =  (long)Mathf.Round (Time.time - startTime); 
				if (googleAnalytic != null) {
						googleAnalytic.LogTiming ("Stay", time, "GameOver", "GameOver");	
				}
		}
}
