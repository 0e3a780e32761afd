/*
 * Bridges Unity to a native Android ad object built in Start from a Java class path. Start
 * initializes the ad SDKs with the inspector IDs and passes the Unity version. Show methods and
 * lifecycle hooks forward to the native object only when it exists. The two rewarded-video result
 * methods forward outcomes to AdsManager's events.
 */
using UnityEngine;

public class NativeMediation : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so it is null for any caller that runs before this object wakes.
	/// </summary>
	public static NativeMediation getInstance;

	[Header("Application ID")]
	public string appId;

	[Header("Interstitial Ad")]
	public string interstitialAdUnitId;

	[Header("Rewarded Video Ad")]
	public string rewardedAdUnitId;

	[Header("Test Device")]
	public string testDeviceId;

	[Header("Chartboost")]
	public string chartboostAppId;
	public string chartboostAppSignature;

	private AndroidJavaObject jo;

	//This is the java class you need to call
	string javaObjPath = "ellatec.com.nativeadmobmediation.MediationNativeManager";

	void Awake()
	{
		getInstance = this;
	}

	// Use this for initialization
	void Start () 
	{
		// jo must exist before the two calls below, because each of them silently does nothing
		// while jo is null.
		jo = new AndroidJavaObject(javaObjPath);
		InitializeAdmobMediation();
		SetUnityFrameWork();
	}

	//Call a function in the script to show a native Android Toast
	public void ShowNativeToast(string msg)
	{
		if(jo!=null)
		{
			jo.Call("ShowToast" , msg);
		}
	}

	private void InitializeAdmobMediation()
	{
		if(jo != null)
		{
			jo.Call("InitializeMobileAdsSDK",appId,interstitialAdUnitId,rewardedAdUnitId,testDeviceId,chartboostAppId,chartboostAppSignature);
		}
	}

	//Interstitial
	public void ShowInterstitialAd()
	{
		if(jo != null)
		{
			jo.Call("ShowInterstitialAd");
		}
	}

	//Reward Video
	public void ShowRewardedVideo()
	{
		if(jo!=null)
		{
			jo.Call("ShowRewardedVideo");
		}
	}

	public void OnCompleteRewardedVideo(string msg)
	{
		AdsManager.getInstance.OnCompleteRewardedVideoEvent();
	}

	public void OnFailedRewardedVideo(string msg)
	{
		AdsManager.getInstance.OnFailedRewardedVideoEvent();
	}

	//Cross-promotion
	public void SetUnityFrameWork()
	{
		if(jo!=null)
		{
			jo.Call("SetUnityFramework",Application.unityVersion);
		}	
	}

	//Chartboost
	public void ShowChartboostCrossPromotionInterstitial()
	{
		if(jo!=null)
		{
			jo.Call("ShowCrossPromoInterstitial");
		}
	}

	public void OnStartForChartboost()
	{
		if(jo!=null)
		{
			jo.Call("onStart");
		}
	}

	public void OnResumeForChartboost()
	{
		if(jo!=null)
		{
			jo.Call("onResume");
		}
	}

	public void OnPauseForChartboost()
	{
		if(jo!=null)
		{
			jo.Call("onPause");
		}
	}

	public void OnStopForChartboost()
	{
		if(jo!=null)
		{
			jo.Call("onStop");
		}
	}

	public void OnDestroyForChartboost()
	{
		if(jo!=null)
		{
			jo.Call("onDestroy");
		}
	}

	public void OnBackPressedForChartboost()
	{
		if(jo!=null)
		{
			jo.Call("onBackPressed");
		}
	}

	/// <summary>
	/// Pause and focus forward on either value of their flag, so every change sends onPause or
	/// onResume.
	/// </summary>
	void OnApplicationPause(bool pause) {
		OnPauseForChartboost();
	}

	void OnApplicationFocus(bool focus) {
		OnResumeForChartboost();
	}

	/// <summary>
	/// Destroying this component sends onStop, while quitting the application sends onDestroy.
	/// </summary>
	void OnDestroy() {
		OnStopForChartboost();
	}

	void OnApplicationQuit()
	{
		OnDestroyForChartboost();
	}
	void Update()
	{
		// In Unity on Android the back button arrives as Escape, so back presses reach the native
		// side.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			OnBackPressedForChartboost();
		}
	}
}
