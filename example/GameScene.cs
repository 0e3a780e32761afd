/*
 * Builds the game's whole object tree in code and returns its root, which stays inactive until the
 * last step of Build. Build makes the shared audio and ad objects, then a GameManager that gets
 * its spots, a fence and four player and four enemy prefabs from MakeFighter. It then adds a
 * canvas whose screens MakeScreen collects into the list handed to UIManager. The small helpers
 * each create a named child of the given parent. MakeButton adds click listeners in the order
 * passed, and Sprites numbers its names from 1.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The game's one scene, built in code as Unity's scene and prefab files would build it. Sprites
/// and clips are blank placeholders with names; the ad ids are placeholders too.
/// </summary>
public static class GameScene
{
	public static GameObject Build()
	{
		Application.identifier = "com.example.fightinggame";
		// Everything is built under an inactive root, so GameManager.Awake finds its fields set.
		GameObject root = Make("Scene", null, false);

		GameObject audio = Make("GlobalAudioPlayer", root);
		audio.AddComponent<AudioSource>();
		// PlaySFX finds a clip by comparing its name with the string it is given, so these five
		// names are the only sounds it can play, and any other name plays nothing.
		audio.AddComponent<GlobalAudioPlayer>().audioClips = new AudioClip[] { new AudioClip("Tap"), new AudioClip("CountDown"), new AudioClip("Failed"), new AudioClip("StarHit"), new AudioClip("Victory") };

		AdsManager ads = Make("AdsManager", root).AddComponent<AdsManager>();
		ads.gameTitle = "Fighting Game";
		ads.socialMessage = "I am fighting my way up. Can you beat me?";

		NativeMediation mediation = Make("NativeMediation", root).AddComponent<NativeMediation>();
		mediation.appId = "app-id";
		mediation.interstitialAdUnitId = "interstitial-ad-unit-id";
		mediation.rewardedAdUnitId = "rewarded-ad-unit-id";
		mediation.testDeviceId = "test-device-id";
		mediation.chartboostAppId = "chartboost-app-id";
		mediation.chartboostAppSignature = "chartboost-app-signature";

		GameObject manager = Make("GameManager", root);
		manager.AddComponent<AudioSource>().clip = new AudioClip("Music");
		GameManager gameManager = manager.AddComponent<GameManager>();
		// The fence starts inactive, so it and anything under it stay hidden when the root is
		// activated.
		gameManager.fence = Make("Fence", root, false);
		gameManager.playerSpot = Make("PlayerSpot", root).transform;
		gameManager.enemySpot = Make("EnemySpot", root).transform;
		// The player spot stays at the origin, so the two spots are 4 units apart along z, and
		// MakeFighter turns each fighter's hands toward the other spot.
		gameManager.enemySpot.localPosition = new Vector3(0, 0, 4);

		// Inactive, so the eight fighter templates under it never get Awake, Start or Update while
		// they stay here.
		GameObject prefabs = Make("Prefabs", root, false);
		gameManager.players = new GameObject[4];
		gameManager.enemies = new GameObject[4];
		for(int i = 0; i < 4; i++)
		{
			// Index i holds fighter i + 1: players[0] is "Player1" and enemies[3] is "Enemy4", so
			// every one of the four slots in each array is filled.
			gameManager.players[i] = MakeFighter("Player" + (i + 1), prefabs, false);
			gameManager.enemies[i] = MakeFighter("Enemy" + (i + 1), prefabs, true);
		}

		GameObject canvas = Make("Canvas", root);
		UIManager uIManager = canvas.AddComponent<UIManager>();
		gameManager.uIManager = uIManager;
		// Each MakeScreen call appends here, so the list's order is the order the screens are made
		// below.
		List<UI_Screen> screens = new List<UI_Screen>();

		GameObject title = MakeScreen("Title", canvas, screens, SCREEN.TITLE);
		TitleUI titleUI = title.AddComponent<TitleUI>();
		MakeButton("Play", title, titleUI.OnClickPlay);
		MakeButton("MoreGames", title, titleUI.OnClickMoreGames);
		MakeButton("PrivacyPolicy", title, titleUI.OnClickPrivacyPolicy);
		MakeButton("Leaderboards", title, titleUI.OnClickLeaderboards);
		GameObject shopPanel = Make("ShopPanel", title, false);
		// Two listeners run in order on a click: OnClickShop first, then the panel is shown.
		// ShopPanel sits inside Title, so it can only appear while the title screen is shown.
		MakeButton("Shop", title, titleUI.OnClickShop, () => shopPanel.SetActive(true));
		ShopUI shopUI = shopPanel.AddComponent<ShopUI>();
		shopUI.allGuns = Sprites("Gun", 4);
		shopUI.gunThumb = MakeImage("GunThumb", shopPanel, null);
		shopUI.prevItemBtn = MakeButton("PreviousGun", shopPanel, shopUI.OnClickPreviousItem);
		shopUI.nextItemBtn = MakeButton("NextGun", shopPanel, shopUI.OnClickNextItem);
		// MakeButton returns the button's GameObject, which becomes the parent of the Text that
		// ShopUI relabels.
		shopUI.btnLable = MakeText("Label", MakeButton("SelectGun", shopPanel, shopUI.OnSelectCurrentItem));
		MakeButton("Back", shopPanel, shopUI.OnClickBack, () => shopPanel.SetActive(false));

		GameObject characters = MakeScreen("CharacterSelection", canvas, screens, SCREEN.CHARACTERSELECTION);
		CharacterSelection characterSelection = characters.AddComponent<CharacterSelection>();
		characterSelection.characterThumbnails = Sprites("Character", 4);
		characterSelection.thumbnail = MakeImage("Thumbnail", characters, null);
		characterSelection.prevCharBtn = MakeButton("PreviousCharacter", characters, characterSelection.OnClickPreviousCharacter);
		characterSelection.nextCharBtn = MakeButton("NextCharacter", characters, characterSelection.OnClickNextCharacter);
		characterSelection.actionBtnTxt = MakeText("Label", MakeButton("SelectCharacter", characters, characterSelection.OnSelectCharacter));
		MakeButton("Back", characters, characterSelection.OnClickBack);
		MakeButton("Next", characters, characterSelection.OnClickNext);

		GameObject levels = MakeScreen("LevelSelection", canvas, screens, SCREEN.LEVELSELECTION);
		LevelSelectionUI levelSelection = levels.AddComponent<LevelSelectionUI>();
		// These two sprites are shared by all ten level buttons and by the three stars of the
		// level-completed screen.
		Sprite starNormal = new Sprite("StarNormal");
		Sprite starDisabled = new Sprite("StarDisabled");
		levelSelection.levels = new LevelInfo[10];
		for(int i = 0; i < 10; i++)
		{
			GameObject button = MakeButton("Level" + (i + 1), levels);
			LevelInfo info = button.AddComponent<LevelInfo>();
			// Level numbers start at 1: levels[0] is button "Level1" with levelNo 1, and levels[9]
			// is "Level10" with levelNo 10.
			info.levelNo = i + 1;
			info.levelTxt = MakeText("Number", button);
			// Each lock gets a sprite of its own, while the three star images start with none.
			info.locked = MakeImage("Lock", button, new Sprite("Lock"));
			info.star1 = MakeImage("Star1", button, null);
			info.star2 = MakeImage("Star2", button, null);
			info.star3 = MakeImage("Star3", button, null);
			info.starnormal = starNormal;
			info.stardisabled = starDisabled;
			levelSelection.levels[i] = info;
		}
		MakeButton("PreviousPage", levels, levelSelection.OnClickPreviousPage);
		MakeButton("NextPage", levels, levelSelection.OnClickNextPage);
		MakeButton("Back", levels, levelSelection.OnBack);

		// The gameplay screen gets no buttons here, only its script.
		MakeScreen("Gameplay", canvas, screens, SCREEN.GAMEPLAY).AddComponent<GameplayUI>();

		GameObject continueScreen = MakeScreen("Continue", canvas, screens, SCREEN.CONTINUE);
		ContinueUI continueUI = continueScreen.AddComponent<ContinueUI>();
		continueUI.countSprites = Sprites("Count", 3);
		continueUI.counter = MakeImage("Counter", continueScreen, null);
		MakeButton("WatchVideo", continueScreen, continueUI.OnWatchVide);

		GameObject gameOver = MakeScreen("GameOver", canvas, screens, SCREEN.GAMEOVER);
		GameOverUI gameOverUI = gameOver.AddComponent<GameOverUI>();
		MakeButton("Restart", gameOver, gameOverUI.OnClickRestart);
		MakeButton("Home", gameOver, gameOverUI.OnClickHome);

		GameObject completed = MakeScreen("LevelCompleted", canvas, screens, SCREEN.LEVELCOMPLETED);
		LevelCompletedUI levelCompleted = completed.AddComponent<LevelCompletedUI>();
		// LevelCompletedUI holds the stars' GameObjects rather than their Image components.
		levelCompleted.star1 = MakeImage("Star1", completed, starNormal).gameObject;
		levelCompleted.star2 = MakeImage("Star2", completed, starNormal).gameObject;
		levelCompleted.star3 = MakeImage("Star3", completed, starNormal).gameObject;
		MakeButton("Next", completed, levelCompleted.OnClickNextLevel);
		MakeButton("Restart", completed, levelCompleted.OnClickRestart);
		MakeButton("Home", completed, levelCompleted.OnClickHome);

		// UIMenus holds seven screens in this order: Title, CharacterSelection, LevelSelection,
		// Gameplay, Continue, GameOver, LevelCompleted. Each SCREEN type occurs once, and every
		// screen starts inactive, so none is visible until ShowMenu picks one.
		uIManager.UIMenus = screens.ToArray();
		// The fader is made after the screens, as the canvas's last child. Its image is black but
		// disabled, so it covers nothing until it is enabled.
		uIManager.UI_fader = Make("Fader", canvas).AddComponent<UIFader>();
		uIManager.UI_fader.img = MakeImage("FaderImage", uIManager.UI_fader.gameObject, null);
		uIManager.UI_fader.img.color = Color.black;
		uIManager.UI_fader.img.enabled = false;

		// Activating the root is what first sends Awake and OnEnable to the components on active
		// paths. Those under Fence, Prefabs, ShopPanel and every screen stay asleep until their
		// own object is activated.
		root.SetActive(true);
		return root;
	}

	/// <summary>
	/// A fighter prefab: its hit boxes are children, the hands in front, toward the other fighter.
	/// </summary>
	static GameObject MakeFighter(string name, GameObject parent, bool isAI)
	{
		GameObject go = Make(name, parent);
		// Each fighter gets its own stats instance, so changing one fighter's stats leaves the
		// others alone.
		FighterStats stats = ScriptableObject.CreateInstance<FighterStats>();
		stats.maxHealth = 100;
		// At these values, if a hit deals the attacker's attackDamage, an enemy at 100 goes to 66,
		// 32, then -2, which HealthSystem clamps to 0, so three player hits kill it. A player at
		// 100 takes exactly five enemy hits of 20.
		stats.attackDamage = isAI ? 20 : 34;
		Fighter fighter = go.AddComponent<Fighter>();
		fighter.stats = stats;
		fighter.isAI = isAI;
		// The Animator is added to the same object and handed to FighterAnimCtrler in the same
		// statement.
		go.AddComponent<FighterAnimCtrler>().animator = go.AddComponent<Animator>();
		go.AddComponent<CharacterController>();
		go.AddComponent<HealthSystem>();
		// Enemies stand at z 4 and face -z, so front flips the hands' z toward the player. It also
		// flips x, so left stays left once the fighter is turned: the enemy's left hand sits at
		// (0.3, 1.2, -0.7) and the player's at (-0.3, 1.2, 0.7).
		float front = isAI ? -1 : 1;
		MakeHitBox("Body", go, HITBOX.BODY, new Vector3(0, 1, 0), 0.4f);
		MakeHitBox("LeftHand", go, HITBOX.LEFTHAND, new Vector3(-0.3f * front, 1.2f, 0.7f * front), 0.2f);
		MakeHitBox("RightHand", go, HITBOX.RIGHTHAND, new Vector3(0.3f * front, 1.2f, 0.7f * front), 0.2f);
		// Enemies are moved by EnemyAI, whose own speed field is separate; players get input
		// handling and a motor at speed 3.
		if(isAI)
		{
			go.AddComponent<EnemyAI>();
		}
		else
		{
			go.AddComponent<FighterInputs>();
			go.AddComponent<FighterMotor>().moveSpeed = 3;
		}
		return go;
	}

	static void MakeHitBox(string name, GameObject fighter, HITBOX type, Vector3 position, float radius)
	{
		GameObject go = Make(name, fighter);
		// The position is local to the fighter, so each hit box moves with its fighter.
		go.transform.localPosition = position;
		go.AddComponent<HitBox>().type = type;
		go.AddComponent<SphereCollider>().radius = radius;
	}

	/// <summary>
	/// A null parent makes a top-level object. With active false, the object stays inactive itself,
	/// whatever its parent does.
	/// </summary>
	static GameObject Make(string name, GameObject parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		if(parent != null)
		{
			go.transform.SetParent(parent.transform);
		}
		go.SetActive(active);
		return go;
	}

	static GameObject MakeScreen(string name, GameObject canvas, List<UI_Screen> screens, SCREEN type)
	{
		// Screens start hidden; UIManager decides which one shows.
		GameObject go = Make(name, canvas, false);
		screens.Add(new UI_Screen { type = type, UI_Gameobject = go });
		return go;
	}

	/// <summary>
	/// Zero or more listeners may be passed; with none, the button is created but a click does
	/// nothing.
	/// </summary>
	static GameObject MakeButton(string name, GameObject parent, params UnityAction[] onClick)
	{
		GameObject go = Make(name, parent);
		Button button = go.AddComponent<Button>();
		foreach(UnityAction call in onClick)
		{
			button.onClick.AddListener(call);
		}
		return go;
	}

	static Text MakeText(string name, GameObject parent)
	{
		return Make(name, parent).AddComponent<Text>();
	}

	static Image MakeImage(string name, GameObject parent, Sprite sprite)
	{
		Image image = Make(name, parent).AddComponent<Image>();
		image.sprite = sprite;
		return image;
	}

	/// <summary>
	/// For example, Sprites("Gun", 4) gives sprites named Gun1 to Gun4.
	/// </summary>
	static Sprite[] Sprites(string name, int count)
	{
		Sprite[] sprites = new Sprite[count];
		for(int i = 0; i < count; i++)
		{
			sprites[i] = new Sprite(name + (i + 1));
		}
		return sprites;
	}
}
