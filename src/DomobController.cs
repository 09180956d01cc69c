/*
 * Drives ads through methods on the current Android activity, reached with AndroidJavaClass. Awake
 * keeps the object across scene loads and stores the first instance in the static field that other
 * scripts use. Start registers an interstitial and a banner, ShowInterstitialAd shows the
 * interstitial when asked, and OnDestroy removes the banner. The remaining methods are event
 * receivers: they log, do nothing, or add the banner again after a failure.
 */
using UnityEngine;

public class DomobController : MonoBehaviour {
	public static DomobController instance;
	string  PUBLISHER_ID = "YOUR_PUBLISHER_ID";
	string InterstitialPPID = "YOUR_INTERSTITIAL_PPID";
	string InlinePPID = "YOUR_INLINE_PPID";
	
	string  INTERSTITIAL_SIZE_300X250 = "300x250";
	string  INTERSTITIAL_SIZE_600X500 = "600x500"; 
	string INTERSTITIAL_SIZE_FULL_SCREEN;
	string 	INLINE_SIZE_300X250 = "300x250"; 
	string 	INLINE_SIZE_320X50 = "320x50"; 
	string 	INLINE_SIZE_600X94 = "600x94"; 
	string 	INLINE_SIZE_600X500 = "600x500"; 
	string 	INLINE_SIZE_728X90 = "728x90";
	string  LOCATION_TOP = "isTop"; 
	string LOCATION_BOTTOM = "isBottom";
		
	void Awake()
	{
				// A second copy leaves instance pointing at the first one, but it is still kept
				// across scene loads and still registers its own ads in Start.
				if(instance == null)
						instance = this;
			DontDestroyOnLoad (this);
	}
	// Use this for initialization
	void Start () {
			InitInterstitialAd();
			InitBanner();

	}
	
    void OnGUI()
    {
    }

	public void OnDestroy()
	{
		Debug.LogError("OnDestroy");
		DestroyBannerAd();
	}
	
	void InitBanner () {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj = jc.GetStatic<AndroidJavaObject>("currentActivity");
        
		// addBannerAd takes four strings in this order: publisher ID, placement ID, size 320x50
		// and location "isBottom".
		string[] stringArray = { PUBLISHER_ID, InlinePPID, INLINE_SIZE_320X50, LOCATION_BOTTOM };
		
		// Fixed keyword and user profile fields are passed to the activity before the banner is
		// added.
		obj.Call("setKeyword","game");
		obj.Call("setUserGender","male");
		obj.Call("setUserBirthdayStr","2000-08-08");
		obj.Call("setUserPostcode","123456");
		
        obj.Call("addBannerAd",stringArray);
 	
	}

	void InitInterstitialAd()
	{
		
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject obj = jc.GetStatic<AndroidJavaObject>("currentActivity");
	
		// The interstitial call takes three strings: size 300x250 and no location.
		string[] stringArray = { PUBLISHER_ID, InterstitialPPID, INTERSTITIAL_SIZE_300X250 };
			
		obj.Call("addInterstitialAd",stringArray);
	
	}
		
	public void ShowInterstitialAd()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject obj = jc.GetStatic<AndroidJavaObject>("currentActivity");
		obj.Call("showInterstitialAd");
	}
		
		
	void DestroyBannerAd(){
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject obj = jc.GetStatic<AndroidJavaObject>("currentActivity");
		obj.Call("DestroyBanner");
		
	}
	
	/// <summary>
	/// Banner callbacks. All of them are empty except onDomobAdFailed.
	/// </summary>
	void onDomobAdReturned ()
	{
		
	}
	
	void onDomobAdOverlayPresented()
	{
		
	}
	
	void onDomobAdOverlayDismissed ()
	{
		
	}
	
	void onDomobAdClicked()
	{
		
	}

	void onDomobAdFailed()
	{
		// Adds the banner again with the same arguments, so every failure triggers another
		// request.
		InitBanner();
	}
	
	void onDomobLeaveApplication ()
	{
		
	}
	
	
	
	/// <summary>
	/// Flexible-ad callbacks, all with empty bodies.
	/// </summary>
	void onDomobFlexibleAdReturned ()
	{
	}
	
	void onDomobFlexibleAdOverlayPresented ()
	{
		
	}
	
	void onDomobFlexiblAdOverlayDismissed ()
	{
		
	}
		
	void onDomobFlexibleAdClicked()
	{
		
	}

	void onDomobFlexibleAdFailed()
	{
		
	}

	void onDomobFlexibleLeaveApplication ()
	{
		
	}
	
	
	
	/// <summary>
	/// The interstitial callbacks only log. The first two log at normal level and the rest as
	/// errors; none of them changes state.
	/// </summary>
	void onInterstitialAdReady ()
	{
		Debug.Log ("onInterstitialAdReady");	
		
	}
	
	void onLandingPageOpen ()
	{
		Debug.Log ("onLandingPageOpen");	
		
	}
	
	void onLandingPageClose()
	{
		
		Debug.LogError ("onLandingPageClose");	
	}
	
	void onInterstitialAdPresent ()
	{
		Debug.LogError ("onInterstitialAdPresent");	
		
	}
	
	void onInterstitialAdDismiss()
	{
		
		Debug.LogError ("onInterstitialAdDismiss");	
	}
	
	void onInterstitialAdFailed ()
	{
		Debug.LogError ("onInterstitialAdFailed");	
		
	}
	
	void onInterstitialAdLeaveApplication()
	{
		
		Debug.LogError ("onInterstitialAdLeaveApplication");	
	}
	
	void onInterstitialAdClicked()
	{
		
		Debug.LogError ("onInterstitialAdClicked");	
	}	
}
