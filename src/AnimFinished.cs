/*
 * Finishes the popups that Manager creates. procGameOver writes the saved best score and this
 * run's clear_count into score_obj's GUIText and then resets Manager; the other two destroy the
 * level-up and new-record clones by name.
 */
using UnityEngine;

public class AnimFinished : MonoBehaviour {
	private Manager manager;
	public GameObject score_obj;

	// Use this for initialization
	void Start () {
		manager = GameObject.Find ("GameManager").GetComponent<Manager>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void procGameOver () {
		int best_score = PlayerPrefs.GetInt ("BestScore");
		GUIText lbl = score_obj.GetComponent<GUIText>();
		lbl.text = "最高得分  " + best_score + "\n本次得分  " + manager.clear_count;

		// reset sets clear_count to 0, so the label has to be filled before this call.
		manager.reset ();
	}

	void procLevelUpAnimeFinished() {
		GameObject pop = GameObject.Find ("levelup(Clone)");
		Destroy (pop);
	}

	void procNewRecordFinished() {
		GameObject pop = GameObject.Find ("new_record(Clone)");
		Destroy (pop);
	}

}
