/*
 * Walks the menus by clicking buttons by object name and checks which screens exist, what look
 * prints, the pages and ads printed, and what PlayerPrefs holds. Clicks that switch screens are
 * followed by a wait before Shown is checked, and PlayerPrefs values set before the first click
 * act as progress from an earlier session.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void PlayShowsCharacterSelectionAfterTheTapDelay()
	{
		// Character selection must not be shown 0.2 s after Play but must be by 0.4 s, with the
		// title gone.
		Do("click Play", "wait 0.2");
		Assert.True(Shown("Title"));
		Do("wait 0.2");
		Assert.True(Shown("CharacterSelection"));
		Assert.False(Shown("Title"));
	}

	[Fact]
	public void MoreGamesAndPrivacyPolicyOpenTheirPages()
	{
		Output();
		Do("click MoreGames", "click PrivacyPolicy");
		string output = Output();
		Assert.Contains("[url] https://play.google.com/store/apps/developer?id=", output);
		Assert.Contains("[url] http://studio.example/privacy-policy.html", output);
	}

	[Fact]
	public void EachShowingOfTheTitleAsksForTheCrossPromotion2sLater()
	{
		// Counted from the Back click, no cross-promotion has printed at 2.0 s and one has by 2.5
		// s; the first request fell within the earlier waits and was cleared by Output.
		Do("wait 2.5", "click Play", "wait 0.5", "click Back", "wait 0.5");
		Output();
		Do("wait 1.5");
		Assert.DoesNotContain("ShowCrossPromoInterstitial", Output());
		Do("wait 0.5");
		Assert.Contains("ShowCrossPromoInterstitial", Output());
	}

	[Fact]
	public void ShopOpensAndBackClosesIt()
	{
		Do("click Shop");
		Assert.True(Shown("ShopPanel"));
		Do("click Back");
		Assert.False(Shown("ShopPanel"));
		Assert.True(Shown("Title"));
	}

	[Fact]
	public void ShopWrapsRoundBothWaysAndLabelsTheSavedGun()
	{
		Do("click Shop", "click PreviousGun");
		// Previous from the first gun wraps to Gun4, labelled Watch Video, and Next from there
		// wraps to Gun1, the saved gun, labelled Selected.
		Assert.Contains("GunThumb: [Gun4]", Look());
		Assert.Contains("\"Watch Video\"", Look());
		Do("click NextGun");
		Assert.Contains("GunThumb: [Gun1]", Look());
		Assert.Contains("\"Selected\"", Look());
	}

	[Fact]
	public void ShopVideoMakesAGunSelectableAndSelectSavesIt()
	{
		Do("click Shop", "click NextGun");
		Output();
		Do("click SelectGun");
		Assert.Contains("MediationNativeManager.ShowRewardedVideo()", Output());
		// A failed video leaves Watch Video; only a completed one turns it into Select, and
		// selecting then saves 1 under gun.
		Do("send NativeMediation OnFailedRewardedVideo");
		Assert.Contains("\"Watch Video\"", Look());
		Do("send NativeMediation OnCompleteRewardedVideo");
		Assert.Contains("\"Select\"", Look());
		Do("click SelectGun");
		Assert.Equal(1, PlayerPrefs.GetInt("gun"));
		Assert.Contains("\"Selected\"", Look());
	}

	[Fact]
	public void CharacterCarouselStopsAtTheEndsAndHidesItsButtons()
	{
		Do("click Play", "wait 0.5");
		Assert.False(Shown("PreviousCharacter"));
		Do("click NextCharacter", "click NextCharacter", "click NextCharacter");
		Assert.Contains("Thumbnail: [Character4]", Look());
		Assert.False(Shown("NextCharacter"));
		Assert.True(Shown("PreviousCharacter"));
	}

	[Fact]
	public void CharacterVideoMakesACharacterSelectableAndSelectSavesIt()
	{
		Do("click Play", "wait 0.5");
		Output();
		Do("click SelectCharacter", "wait 0.5");
		// The first character is selected without a video; the second needs one, and its selection
		// after a completed video saves 1 under character.
		Assert.DoesNotContain("ShowRewardedVideo", Output());
		Do("click NextCharacter", "click SelectCharacter", "wait 0.5");
		Assert.Contains("ShowRewardedVideo()", Output());
		Do("send NativeMediation OnCompleteRewardedVideo");
		Assert.Contains("\"Select\"", Look());
		Do("click SelectCharacter", "wait 0.5");
		Assert.Equal(1, PlayerPrefs.GetInt("character"));
		Assert.Contains("\"Selected\"", Look());
		Do("click PreviousCharacter");
		Assert.Contains("\"Watch Video\"", Look());
	}

	[Fact]
	public void CharacterSelectionGoesBackToTitleAndOnToLevelSelection()
	{
		Do("click Play", "wait 0.5", "click Back", "wait 0.5");
		Assert.True(Shown("Title"));
		Do("click Play", "wait 0.5", "click Next", "wait 0.5");
		Assert.True(Shown("LevelSelection"));
	}

	[Fact]
	public void LevelPagesNumberTenButtonsAndStopAtTheFirstPage()
	{
		Do("click Play", "wait 0.5", "click Next", "wait 0.5");
		// Each page holds buttons Level1 to Level10: on the second page Level1 reads 11 and
		// Level10 has index 20, and two Previous clicks end on the first page.
		Assert.Equal("10", Get<LevelInfo>("Level10").levelTxt.text);
		Do("click NextPage", "wait 1");
		Assert.Equal("11", Get<LevelInfo>("Level1").levelTxt.text);
		Assert.Equal(20, Get<LevelInfo>("Level10").levelIndex);
		Do("click PreviousPage", "wait 1", "click PreviousPage", "wait 1");
		Assert.Equal("1", Get<LevelInfo>("Level1").levelTxt.text);
	}

	[Fact]
	public void LevelsShowTheirLockAndSavedStars()
	{
		// Level 1 has no unlock key and levels 2 to 4 do, with 0, 1 and 2 stars; level 5 has three
		// stars saved but no unlock, and is expected locked with all its stars disabled.
		PlayerPrefs.SetInt("level1stars", 3);
		for(int level = 2; level <= 4; level++)
		{
			PlayerPrefs.SetInt("level" + level, 1);
			PlayerPrefs.SetInt("level" + level + "stars", level - 2);
		}
		PlayerPrefs.SetInt("level5stars", 3);
		Do("click Play", "wait 0.5", "click Next", "wait 0.5");
		string[] expected = { "StarNormal StarNormal StarNormal", "StarDisabled StarDisabled StarDisabled", "StarNormal StarDisabled StarDisabled", "StarNormal StarNormal StarDisabled", "StarDisabled StarDisabled StarDisabled" };
		for(int level = 1; level <= 5; level++)
		{
			LevelInfo info = Get<LevelInfo>("Level" + level);
			Assert.Equal(expected[level - 1], info.star1.sprite.name + " " + info.star2.sprite.name + " " + info.star3.sprite.name);
			Assert.Equal(level == 5, info.isLocked);
			Assert.Equal(level == 5, info.locked.gameObject.activeSelf);
		}
	}

	[Fact]
	public void AnUnlockedLevelStartsAndALockedOneDoesNot()
	{
		PlayerPrefs.SetInt("level2", 1);
		// Level 3 has no unlock key, so clicking it leaves level selection shown; level 2 has one
		// and starts.
		Do("click Play", "wait 0.5", "click Next", "wait 0.5", "click Level3", "wait 1");
		Assert.True(Shown("LevelSelection"));
		Do("click Level2", "wait 1");
		Assert.True(Shown("Gameplay"));
		Assert.Equal(2, GameManager.getInstance.currentLevel);
	}

	[Fact]
	public void BackAndEscapeLeaveLevelSelectionForCharacterSelection()
	{
		Do("click Play", "wait 0.5", "click Next", "wait 0.5", "click Back", "wait 1");
		Assert.True(Shown("CharacterSelection"));
		Do("click Next", "wait 0.5", "key Escape", "wait 1");
		Assert.True(Shown("CharacterSelection"));
		Assert.False(Shown("LevelSelection"));
	}
}
