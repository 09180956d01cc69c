/*
 * Runs the title screen. It logs a Title screen view on start and loads the Main scene when a tap
 * lands on the 2D collider named play_button. On destroy it reports the seconds spent here as a
 * timing event.
 */
using UnityEngine;
using System;

public class TitleManager : MonoBehaviour
{

    GoogleAnalyticsV3 googleAnalytic;
    float startTime;
    // Use this for initialization
    void Awake()
    {
    }
    void Start()
    {

        googleAnalytic = GoogleAnalyticsManager.instance.googleAnalytics;
        startTime = Time.time;
        googleAnalytic.LogScreen("Title");
    }
    
    // Update is called once per frame
    void Update()
    {

        if (Input.GetMouseButtonDown(0))
        {
            //位置を取得
            Vector3 tapPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Collider2D collider2d = Physics2D.OverlapPoint(tapPoint);
            //オブジェクトに触れていたら
            if (collider2d)
            {
                GameObject obj = collider2d.transform.gameObject;
                //名前毎に処理を分ける
                switch (obj.name)
                {
                    // Playボタンを押したらゲームスタート
                    case "play_button":
                        Application.LoadLevel("Main");
                        break;
                }
            }
        }
    }

    void OnDestroy()
    {
        // Seconds since Start, with halves rounded away from zero, so 12.5 becomes 13.
        long time = (long)Math.Round(Time.time - startTime, MidpointRounding.AwayFromZero);
        // Skips reporting if Start never fetched the tracker.
        if(googleAnalytic != null)
            googleAnalytic.LogTiming("Stay", time, "Title", "Title");
    }



}
