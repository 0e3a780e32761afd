/*
 * Front end for ads and sharing: show requests pass to the NativeMediation singleton. That object
 * reports rewarded-video results back through the two event methods, which fire the static
 * delegates game code subscribes to. ShareScreenshot captures the screen to a file and, a frame
 * later, opens an Android share chooser with the image and a message.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


public class AdsManager : MonoBehaviour
{
	#region Reward Video
	public delegate void RewardVideoAction();
	/// <summary>
	/// Static, so any code can subscribe without holding the instance. It stays null until a
	/// listener is assigned, and OnCompleteRewardedVideoEvent invokes it.
	/// </summary>
	public static RewardVideoAction OnCompleteRewardVideo = null;
	public static RewardVideoAction OnFailedRewardedVideo = null;
	#endregion

	public string gameTitle;
	public string socialMessage;

	#region GooglePlayGameService
	[HideInInspector]
	public bool isSignedInToPlayGames = false;
	#endregion

	#region CrossPromotion
	public bool isFirstCrossPromo = true;
	#endregion

	private static AdsManager _instance;

	/// <summary>
	/// Resolves the instance lazily: the cached one, else one found in the scene, else a new hidden
	/// GameObject with a fresh AdsManager whose inspector fields keep their defaults.
	/// </summary>
	public static AdsManager getInstance
	{
		get
		{
			if(_instance == null)
			{
				_instance = GameObject.FindObjectOfType<AdsManager>();

				if(_instance == null)
				{
					GameObject newObj = new GameObject();
					newObj.hideFlags = HideFlags.HideAndDontSave;
					_instance = newObj.AddComponent<AdsManager>();
				}
			}
			return _instance;
		}
	}

	void OnEnable()
	{
	}

	void OnDisable()
	{
	}

	void Awake()
	{
		// Awake overwrites whatever getInstance cached, so the scene's own object takes over once
		// it wakes.
		_instance = this;
	}

	void Start()
	{
	}

	public void ShowGameOverInterstitial()
	{
		NativeMediation.getInstance.ShowInterstitialAd();
	}

	public void ShowCrosspromotionalInterstitial()
	{
		NativeMediation.getInstance.ShowChartboostCrossPromotionInterstitial();
	}

	public void ShowRewardedVideo()
	{
		NativeMediation.getInstance.ShowRewardedVideo();
	}

	public void OnCompleteRewardedVideoEvent()
	{
		// The null check skips the call when no listener has subscribed, avoiding a
		// NullReferenceException.
		if(OnCompleteRewardVideo != null)
		{
			OnCompleteRewardVideo();
		}
	}

	public void OnFailedRewardedVideoEvent()
	{
		if(OnFailedRewardedVideo != null)
		{
			OnFailedRewardedVideo();
		}
	}

	public void ShareScreenshot()
	{
		// The shared text is the social message, a newline, then a store link built from the app's
		// identifier.
		StartCoroutine(ShareScreenshotWithText(socialMessage + "\n https://play.google.com/store/apps/details?id=" + Application.identifier));
	}

	private IEnumerator ShareScreenshotWithText(string text)
	{
		// The timestamp to the second gives each capture its own file name, unless two shares
		// happen within the same second.
		string screenShotName = "PlayShot" + System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".png";
		string screenShotPath = Application.persistentDataPath+"/"+screenShotName;

		ScreenCapture.CaptureScreenshot(screenShotName);
		// The capture is written at the end of this frame, so the share waits for the next one.
		yield return null;
		// The subject is empty, so the chooser is created with an empty title.
		Share(text, screenShotPath, gameTitle, string.Empty);
	}

	private void Share(string shareText, string imagePath, string url, string subject = "")
	{
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
		AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse","file://" + imagePath);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
		intentObject.Call<AndroidJavaObject>("setType", "image/png");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), shareText);
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject chooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, subject);
		currentActivity.Call ("startActivity", chooser);
	}
}
