/*
 * Holds the GoogleAnalyticsV3 object for other scripts through the static instance, which is kept
 * across scenes. A session starts in Awake and stops on quit.
 */
using UnityEngine;

public class GoogleAnalyticsManager : MonoBehaviour {
	public  GoogleAnalyticsV3	googleAnalytics;
	public static GoogleAnalyticsManager instance;

	void Awake()
	{
		DontDestroyOnLoad (gameObject);
		if (instance == null) {
						instance = this;
				}
		googleAnalytics.StartSession ();
	}

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnApplicationQuit() {
		googleAnalytics.StopSession ();
	}
}
