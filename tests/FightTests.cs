/*
 * Drives fights through typed input and direct calls, then checks health, animator parameters, hit
 * boxes, positions, saved progress and printed ad and sound lines. The helpers at the top read the
 * GameManager's current player and first enemy on every use, so they follow the new objects after
 * a restart or a continue. Several tests set enableAI false so that only the test deals damage.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FightTests : GameTest
{
	static GameManager Game => GameManager.getInstance;
	static GameObject Player => Game.currentPlayer;
	static GameObject Enemy => Game.currentEnemies[0];
	static int Hp(GameObject fighter) => fighter.GetComponent<HealthSystem>().CurrentHp;
	static Animator Anim(GameObject fighter) => fighter.GetComponent<Animator>();
	static HitBox Hand(GameObject fighter, HITBOX type) => fighter.GetComponentsInChildren<HitBox>().First(h => h.type == type);
	static float Distance() => Vector3.Distance(Player.transform.position, Enemy.transform.position);
	static void Damage(GameObject fighter, int damage) => fighter.GetComponent<HealthSystem>().TakeDamage(damage);

	static void StartLevel(int level)
	{
		Game.StartLevel(level);
		Engine.Frame();
	}

	/// <summary>
	/// The cases are levels 10, 11 and 21: one enemy without the fence, two with it, and three with
	/// it.
	/// </summary>
	[Theory]
	[InlineData(10, 1, false)]
	[InlineData(11, 2, true)]
	[InlineData(21, 3, true)]
	public void EachBandOfLevelsBringsItsEnemiesAndFence(int level, int enemies, bool fence)
	{
		StartLevel(level);
		Assert.Equal(enemies, Game.currentEnemies.Count(e => e != null));
		Assert.Equal(fence, Game.fence.activeSelf);
		Assert.All(Game.currentEnemies.Where(e => e != null), e => Assert.Same(Player, e.GetComponent<EnemyAI>().target));
	}

	[Fact]
	public void ThePlayerIsTheSavedCharacterAndTheFirstEnemyNeverIsIt()
	{
		PlayerPrefs.SetInt("character", 2);
		StartLevel(1);
		for(int i = 0; i < 12; i++)
		{
			Assert.Equal("Player3(Clone)", Player.name);
			Assert.NotEqual("Enemy3(Clone)", Enemy.name);
			Game.RestartCurrentLevel();
		}
	}

	[Fact]
	public void TheHorizontalAxisWalksThePlayerAndAtRestItIdles()
	{
		StartLevel(1);
		Do("axis Horizontal -1", "wait 0.5");
		// Half a second of axis -1 must carry the player 1.5 to 1.7 units toward negative z, and
		// setting the axis to 0 must stop it there.
		Assert.InRange(Player.transform.position.z, -1.7f, -1.5f);
		Assert.True(Anim(Player).GetBool("isWalking"));
		Do("axis Horizontal 0", "wait 0.5");
		Assert.False(Anim(Player).GetBool("isWalking"));
		Assert.InRange(Player.transform.position.z, -1.7f, -1.5f);
	}

	[Fact]
	public void PunchesCountCombosOfFiveOnEachSideAndTheHandHitsUntilTheComboExpires()
	{
		StartLevel(1);
		for(int n = 1; n <= 6; n++)
		{
			Do("tap Fire1", "wait 0.1");
			// n > 5 ? 1 : n expects PunchLeft to read 1, 2, 3, 4, 5 and then 1 again on the sixth
			// tap.
			Assert.Equal(n > 5 ? 1 : n, Anim(Player).GetFloat("PunchLeft"));
		}
		// Fire1 drives PunchLeft yet the right-hand box is expected to hit, while Fire2 drives
		// PunchRight with the left hand and clears PunchLeft.
		Assert.True(Hand(Player, HITBOX.RIGHTHAND).isHitting);
		Do("tap Fire2", "wait 0.1", "tap Fire2", "wait 0.1");
		Assert.Equal(2, Anim(Player).GetFloat("PunchRight"));
		Assert.Equal(0, Anim(Player).GetFloat("PunchLeft"));
		Assert.True(Hand(Player, HITBOX.LEFTHAND).isHitting);
		Assert.False(Hand(Player, HITBOX.RIGHTHAND).isHitting);
		Do("wait 1.6");
		Assert.False(Hand(Player, HITBOX.LEFTHAND).isHitting);
		Do("tap Fire2");
		Assert.Equal(1, Anim(Player).GetFloat("PunchRight"));
	}

	[Fact]
	public void ThePlayerDoesNotWalkWhilePunchingOrDead()
	{
		StartLevel(1);
		Do("tap Fire1", "axis Horizontal -1");
		Assert.Equal(0f, Player.transform.position.z);
		Do("axis Horizontal 0", "wait 0.2");
		Damage(Player, 100);
		Do("axis Horizontal -1", "wait 0.5");
		Assert.Equal(0f, Player.transform.position.z);
	}

	[Fact]
	public void APunchingHandThatMeetsTheEnemyTakesItsAttackDamageWithAHitReaction()
	{
		StartLevel(1);
		Enemy.GetComponent<EnemyAI>().enableAI = false;
		Do("tap Fire1", "axis Horizontal 1");
		// Frames run until the enemy first loses health, at most 60, so only one punch lands; 100
		// - 66 gives 34 damage.
		for(int frame = 0; frame < 60 && Hp(Enemy) == 100; frame++)
		{
			Engine.Frame();
		}
		Do("axis Horizontal 0");
		Assert.Equal(66, Hp(Enemy));
		Assert.True(Anim(Enemy).GetBool("hasHitReaction"));
		Do("wait 0.3");
		Assert.False(Enemy.GetComponent<Fighter>().hasHitReaction);
		Assert.Equal(100, Hp(Player));
	}

	[Fact]
	public void FurtherHitsWithinTheHitReactionAndHitsFromOwnBoxesAreIgnored()
	{
		StartLevel(1);
		Enemy.GetComponent<EnemyAI>().enableAI = false;
		Fighter enemy = Enemy.GetComponent<Fighter>();
		enemy.GotHitAt(HITBOX.BODY, 10);
		Do("wait 0.1");
		// The hit 0.1 s after the first falls inside the hit reaction and is dropped, and the one
		// at 0.3 s lands, so 100 - 10 - 10 = 80.
		enemy.GotHitAt(HITBOX.BODY, 10);
		Assert.Equal(90, Hp(Enemy));
		Do("wait 0.2");
		enemy.GotHitAt(HITBOX.BODY, 10);
		Assert.Equal(80, Hp(Enemy));

		Do("tap Fire1");
		// The punching hand is moved to local (0, 1, 0) and the player's health must stay 100, so
		// a box does no damage to its own fighter.
		Hand(Player, HITBOX.RIGHTHAND).transform.localPosition = new Vector3(0, 1, 0);
		Do("wait 0.1");
		Assert.Equal(100, Hp(Player));
	}

	[Fact]
	public void TheEnemyComesAtThePlayerStrikesBacksOffAndStopsWhenThePlayerIsDead()
	{
		StartLevel(1);
		float closest = Distance();
		for(int frame = 0; frame < 60; frame++)
		{
			Engine.Frame();
			closest = System.Math.Min(closest, Distance());
		}
		// Within 60 frames the enemy must close to between 0.9 and 1.05 and deal damage, then a
		// second later stand 2.5 or more away.
		Assert.InRange(closest, 0.9f, 1.05f);
		Assert.True(Hp(Player) < 100);
		Do("wait 1");
		Assert.True(Distance() >= 2.5f);
		Damage(Player, 100);
		Do("wait 0.1");
		Vector3 stopped = Enemy.transform.position;
		Do("wait 2");
		Assert.Equal(stopped, Enemy.transform.position);
		Assert.False(Hand(Enemy, HITBOX.RIGHTHAND).isHitting);
	}

	[Fact]
	public void TheLastEnemysDeathBringsTheInterstitialAt2sAndLevelCompletedAt4s()
	{
		StartLevel(11);
		Game.currentEnemies[1].GetComponent<EnemyAI>().enableAI = false;
		Damage(Game.currentEnemies[0], 100);
		Do("wait 3");
		Damage(Game.currentEnemies[1], 100);
		Output();
		// After the last death the interstitial must print between 1.9 and 2.1 s; LevelCompleted
		// is absent at 3.9 s and checked at 6.1 s, with three StarHit sounds, three saved stars
		// and level 12 unlocked.
		Do("wait 1.9");
		Assert.DoesNotContain("ShowInterstitialAd", Output());
		Do("wait 0.2");
		Assert.Contains("MediationNativeManager.ShowInterstitialAd()", Output());
		Do("wait 1.8");
		Assert.False(Shown("LevelCompleted"));
		Do("wait 0.2", "wait 2");
		Assert.True(Shown("LevelCompleted"));
		string output = Output();
		Assert.Equal(3, output.Split("[sound] StarHit").Length - 1);
		Assert.Contains("[sound] Victory", output);
		Assert.Equal(3, PlayerPrefs.GetInt("level11stars"));
		Assert.Equal(1, PlayerPrefs.GetInt("level12"));
	}

	/// <summary>
	/// Damage of 100 - health leaves the player at health: 91 gives three stars, 90 two, 50 one and
	/// 30 none.
	/// </summary>
	[Theory]
	[InlineData(91, 3)]
	[InlineData(90, 2)]
	[InlineData(50, 1)]
	[InlineData(30, 0)]
	public void StarsComeFromThePlayersHealth(int health, int stars)
	{
		StartLevel(3);
		Enemy.GetComponent<EnemyAI>().enableAI = false;
		Damage(Player, 100 - health);
		Damage(Enemy, 100);
		Do("wait 4.1");
		Assert.Equal(stars, PlayerPrefs.GetInt("level3stars"));
		Assert.Equal(stars, new[] { "Star1", "Star2", "Star3" }.Count(Shown));
	}

	void Win()
	{
		Damage(Enemy, 100);
		Do("wait 4.1");
	}

	[Fact]
	public void LevelCompletedLeadsToTheNextLevelARestartOrHome()
	{
		StartLevel(10);
		Win();
		Do("click Next", "wait 0.5");
		Assert.Equal(11, Game.currentLevel);
		Assert.Equal(2, Game.currentEnemies.Count(e => e != null));
		Win();
		GameObject oldPlayer = Player;
		Damage(Game.currentEnemies[1], 100);
		Do("wait 4.1", "click Restart", "wait 0.5");
		Assert.Equal(11, Game.currentLevel);
		Assert.True(oldPlayer == null);
		Assert.Equal(100, Hp(Player));
		Assert.True(Shown("Gameplay"));
		Win();
		Damage(Game.currentEnemies[1], 100);
		Do("wait 4.1", "click Home", "wait 0.5");
		Assert.True(Shown("Title"));
		Assert.True(Player == null);
		Assert.True(Game.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void ThePlayersDeathCountsDownThenBringsTheInterstitialAndGameOver()
	{
		StartLevel(1);
		Damage(Player, 100);
		// Counted from death: Continue is absent at 1.4 s, the counter reads Count3 at 1.6, Count2
		// at 3.6 and Count1 at 5.6; Continue is still shown at 7.1 and gone at 8.8, the
		// interstitial prints by 9.1 and GameOver shows by 10.1.
		Do("wait 1.4");
		Assert.False(Shown("Continue"));
		Do("wait 0.2");
		Assert.Equal("Count3", Get<UnityEngine.UI.Image>("Counter").sprite.name);
		Output();
		Do("wait 2");
		Assert.Equal("Count2", Get<UnityEngine.UI.Image>("Counter").sprite.name);
		Assert.Contains("[sound] CountDown", Output());
		Do("wait 2");
		Assert.Equal("Count1", Get<UnityEngine.UI.Image>("Counter").sprite.name);
		Do("wait 1.5");
		Assert.True(Shown("Continue"));
		Do("wait 1.7");
		Assert.False(Shown("Continue"));
		Assert.DoesNotContain("ShowInterstitialAd", Output());
		Do("wait 0.3");
		Assert.Contains("ShowInterstitialAd()", Output());
		Do("wait 1");
		Assert.True(Shown("GameOver"));
		Assert.Contains("[sound] Failed", Output());
		Do("click Restart", "wait 0.5");
		Assert.True(Shown("Gameplay"));
		Assert.Equal(100, Hp(Player));
	}

	[Fact]
	public void WatchingAVideoHaltsTheCountAndACompletedOneContinuesWithAFreshPlayer()
	{
		StartLevel(1);
		Do("wait 2");
		GameObject oldPlayer = Player;
		Damage(Player, 100);
		Do("wait 1.6");
		Output();
		Do("click WatchVideo");
		Assert.Contains("ShowRewardedVideo()", Output());
		Do("wait 10");
		Assert.True(Shown("Continue"));
		Assert.DoesNotContain("ShowInterstitialAd", Output());
		Vector3 enemyPlace = Enemy.transform.position;
		Do("send NativeMediation OnCompleteRewardedVideo");
		Assert.DoesNotContain("[error]", Output());
		Assert.True(Shown("Gameplay"));
		Assert.True(oldPlayer == null);
		Assert.Equal(100, Hp(Player));
		Assert.Same(Player, Enemy.GetComponent<EnemyAI>().target);
		Assert.InRange(Vector3.Distance(enemyPlace, Enemy.transform.position), 0f, 0.1f);
		Do("wait 3");
		Assert.True(Hp(Player) < 100);
	}

	[Fact]
	public void AFailedVideoStartsTheCountdownAgain()
	{
		StartLevel(1);
		Damage(Player, 100);
		// The video starts 4.6 s after death and fails 3 s later; the counter is back at Count3,
		// Continue is still shown 5.8 s on, and GameOver shows 2.9 s after that.
		Do("wait 1.6", "wait 3", "click WatchVideo", "wait 3", "send NativeMediation OnFailedRewardedVideo");
		Assert.Equal("Count3", Get<UnityEngine.UI.Image>("Counter").sprite.name);
		Do("wait 5.8");
		Assert.True(Shown("Continue"));
		Do("wait 0.4", "wait 2.5");
		Assert.True(Shown("GameOver"));
	}

	[Fact]
	public void AHitOnADeadFighterChangesNothing()
	{
		StartLevel(11);
		Damage(Enemy, 100);
		Do("wait 0.5");
		Enemy.GetComponent<Fighter>().GotHitAt(HITBOX.BODY, 50);
		Assert.Equal(0, Hp(Enemy));
		// enemiesToKill stays 1 on this two-enemy level, so the hit on the dead enemy does not
		// count a second death.
		Assert.Equal(1, Game.enemiesToKill);
	}
}
