/*
 * Checks the game's ad and sharing code by what it prints: the mediation plugin's start-up calls,
 * a toast, forwarding of pause, resume, back and quit, screenshot sharing, and the screen fader.
 * Each test starts on a freshly built scene and reads Output, which returns and clears the printed
 * text, so a bare Output() call first drops what earlier steps printed.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdsTests : GameTest
{
	const string Plugin = "[android] ellatec.com.nativeadmobmediation.MediationNativeManager";

	[Fact]
	public void TheMediationPluginStartsWithTheGamesIds()
	{
		string output = Output();
		int created = output.IndexOf("[android] new ellatec.com.nativeadmobmediation.MediationNativeManager()");
		int initialized = output.IndexOf(Plugin + ".InitializeMobileAdsSDK(app-id, interstitial-ad-unit-id, rewarded-ad-unit-id, test-device-id, chartboost-app-id, chartboost-app-signature)");
		int framework = output.IndexOf(Plugin + ".SetUnityFramework(");
		// IndexOf gives -1 for a missing line, so created >= 0 with each index below the next
		// checks both presence and order: create, initialize, then set the framework.
		Assert.True(created >= 0 && created < initialized && initialized < framework);
	}

	[Fact]
	public void AToastPassesItsMessageOn()
	{
		Do("send NativeMediation ShowNativeToast Well done");
		Assert.Contains(Plugin + ".ShowToast(Well done)", Output());
	}

	[Fact]
	public void TheAppsLifecycleIsForwardedAsTheScriptMapsIt()
	{
		Output();
		Do("pause");
		// A pause is expected to print onResume then onPause, and a resume the reverse; carriage
		// returns are removed so the comparison does not depend on the line ending.
		Assert.Equal(Plugin + ".onResume()\n" + Plugin + ".onPause()\n", Output().Replace("\r", ""));
		Do("resume");
		Assert.Equal(Plugin + ".onPause()\n" + Plugin + ".onResume()\n", Output().Replace("\r", ""));
		Do("key Escape");
		Assert.Contains(Plugin + ".onBackPressed()", Output());
		Engine.Quit();
		Assert.Equal(Plugin + ".onDestroy()\n" + Plugin + ".onStop()\n", Output().Replace("\r", ""));
	}

	[Fact]
	public void GetInstanceFindsTheScenesAdsManagerOrBuildsAHiddenOne()
	{
		GameObject sceneAds = GameObject.Find("AdsManager");
		Assert.Same(sceneAds.GetComponent<AdsManager>(), AdsManager.getInstance);
		Object.DestroyImmediate(sceneAds);
		AdsManager built = AdsManager.getInstance;
		Assert.True(built != null);
		Assert.Equal(HideFlags.HideAndDontSave, built.gameObject.hideFlags);
	}

	[Fact]
	public void ShareTakesAScreenshotAndSharesItWithTheMessageAndStoreLink()
	{
		Output();
		Do("send AdsManager ShareScreenshot");
		string output = Output();
		Assert.Matches(@"\[screenshot\] PlayShot\d{4}-\d\d-\d\d_\d\d-\d\d-\d\d\.png", output);
		Assert.Contains("android.net.Uri.parse(file://" + Application.persistentDataPath + "/PlayShot", output);
		Assert.Contains("putExtra(EXTRA_TEXT, I am fighting my way up. Can you beat me?\n https://play.google.com/store/apps/details?id=com.example.fightinggame)", output.Replace("\r", ""));
		Assert.Contains("currentActivity.startActivity(createChooser)", output);
	}

	[Fact]
	public void AScreenChangeFadesInFromOpaqueToClearThenHidesTheFader()
	{
		Image fader = GameObject.Find("FaderImage").GetComponent<Image>();
		GameManager.getInstance.StartLevel(1);
		Engine.Frame();
		Assert.True(fader.enabled);
		Assert.Equal(1f, fader.color.a);
		Do("wait 0.25");
		// The fader starts opaque, is part way at 0.25 s, and is hidden and clear by 0.55 s.
		Assert.InRange(fader.color.a, 0.1f, 0.9f);
		Do("wait 0.3");
		Assert.False(fader.enabled);
		Assert.Equal(0f, fader.color.a);
	}
}
