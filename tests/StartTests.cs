using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	[Fact]
	public void OpensOnTitleWithMusicAndAsksForCrossPromotion2sLater()
	{
		Assert.True(Shown("Title"));
		Assert.False(Shown("CharacterSelection"));
		Assert.True(GameManager.getInstance.GetComponent<AudioSource>().isPlaying);
		Engine.Wait(1.9f);
		Assert.DoesNotContain("ShowCrossPromoInterstitial", Output());
		Engine.Wait(0.2f);
		Assert.Contains("MediationNativeManager.ShowCrossPromoInterstitial()", Output());
	}
}
