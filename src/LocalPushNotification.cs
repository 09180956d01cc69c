using UnityEngine;

public class LocalPushNotification : MonoBehaviour
{
    const string PRODUCT_NAME = "左右左右左";//アプリ名
    const string PUSH_TEXT = "别总只顾着摸左边嘛～♡";//プッシュ通知文言
    const int MAX_NOTIFICATION_REQUEST_CODE = 4;//推奨はMAX4個まで 5個で発射されない
    // アラームの通知ID
    const int notificationID = 1;
    private AndroidJavaObject nativeObj;
    // Use this for initialization
    void Start()
    {
        Debug.LogError("LocalPushNotification");
#if UNITY_ANDROID
        RemoveAllLocalNotification();
#endif
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnApplicationPause(bool pauseStatus)
    {
        Debug.LogError("OnApplicationPause");
        if (pauseStatus)
        {
            RemoveAllLocalNotification();
            CreateNotification();
        }
        else
        {
            RemoveAllLocalNotification();
            Debug.LogError("OnApplicationPause");
        }
    }

    /// <summary>
    /// 全てのローカルNotificationを削除する
    /// </summary>
    public void RemoveAllLocalNotification()
    {
#if UNITY_ANDROID
        if (nativeObj == null)
        {
            nativeObj = new AndroidJavaObject("com.kaopiz.localpush.AlarmReceiver");
        }

        Debug.LogError("Android:RemoveAllLocalNotification");
        nativeObj.CallStatic("RemoveAlarm", notificationID);
#elif UNITY_IOS
        Debug.LogError("iOS:RemoveAllLocalNotification");
        var notifications = UnityEngine.iOS.NotificationServices.localNotifications;
        foreach (var notification in notifications)
        {
            UnityEngine.iOS.NotificationServices.CancelLocalNotification(notification);
        }
        
        UnityEngine.iOS.NotificationServices.ClearLocalNotifications();
        UnityEngine.iOS.NotificationServices.ClearRemoteNotifications();
#endif
    }

    /// <summary>
    /// ローカルNotificationを登録する
    /// </summary>
    public void CreateNotification()
    {
        string pushText = LocalPushNotification.PUSH_TEXT;
        int reminderSeconds = 60 * 60 * 48; //48h

#if UNITY_ANDROID
        if (nativeObj == null)
        {
            nativeObj = new AndroidJavaObject("com.kaopiz.localpush.AlarmReceiver");
        }
        Debug.LogError("CreateNotification:" + reminderSeconds);
        nativeObj.CallStatic("startAlarm", PRODUCT_NAME, PRODUCT_NAME, pushText, reminderSeconds, notificationID);
#elif UNITY_IOS
        Debug.LogError("CreateNotification:"+reminderSeconds);
        var notification = new UnityEngine.iOS.LocalNotification();
        notification.alertAction = pushText;
        notification.alertBody = pushText;
        notification.fireDate = System.DateTime.Now.AddSeconds(reminderSeconds);
        notification.applicationIconBadgeNumber = LocalPushNotification.MAX_NOTIFICATION_REQUEST_CODE;

        UnityEngine.iOS.NotificationServices.ScheduleLocalNotification(notification);
#endif
    }


    public void OnDestroy()
    {
        Debug.LogError("OnDestroy");
        RemoveAllLocalNotification();
        CreateNotification();
    }

}
