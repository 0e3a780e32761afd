/*
 * Checks the first screen after the scene is built, and that saved progress outlives Engine.Quit
 * followed by Engine.Reset and a new GameScene.Build.
 */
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
		// Cross-promotion must print between 1.9 and 2.1 s after start.
		Engine.Wait(1.9f);
		Assert.DoesNotContain("ShowCrossPromoInterstitial", Output());
		Engine.Wait(0.2f);
		Assert.Contains("MediationNativeManager.ShowCrossPromoInterstitial()", Output());
	}

	[Fact]
	public void ProgressSurvivesARestartOfTheGame()
	{
		GameManager.getInstance.StartLevel(1);
		Engine.Frame();
		GameManager.getInstance.currentEnemies[0].GetComponent<HealthSystem>().TakeDamage(100);
		// A level-1 win and the second character unlocked by video and selected make up the
		// progress read back after the rebuild.
		Do("wait 4.1", "click Home", "wait 0.5", "click Play", "wait 0.5", "click NextCharacter", "click SelectCharacter", "wait 0.5");
		Do("send NativeMediation OnCompleteRewardedVideo", "click SelectCharacter", "wait 0.5");
		Engine.Quit();
		Engine.Reset();
		GameScene.Build();
		Engine.Frame();
		Do("click Play", "wait 0.5");
		Assert.Contains("Thumbnail: [Character2]", Look());
		Assert.Contains("\"Selected\"", Look());
		Do("click Next", "wait 0.5");
		Assert.False(Get<LevelInfo>("Level2").isLocked);
		Assert.Equal("StarNormal", Get<LevelInfo>("Level1").star3.sprite.name);
	}
}
