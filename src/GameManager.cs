using UnityEngine;


public class GameManager : MonoBehaviour
{
	//---Static Reference---
	private static GameManager _instance = null;

	#region Reference ObjectSpot For Enemies and Player
	public GameObject fence;
	public Transform playerSpot;
	public Transform enemySpot;
	public GameObject[] enemies; //different kind of enemies -- enemy1, enemy2, enemy3,.. etc.
	public GameObject[] players; //has same number of players as enemies.

	public int currentLevel;
	public UIManager uIManager;

	public GameObject currentPlayer;
	public GameObject[] currentEnemies; //current enemies spawned.
	public int enemiesToKill; //set during every level based on enemies spawned.

	private AudioSource music;
	#endregion

	void Start()
	{
	}

	public static GameManager getInstance
	{
		get 
		{			
			return _instance;									
		}
	}

	void Awake()
	{
		_instance = this;
		// uIManager must be set in the Inspector, since Awake uses it at once.
		uIManager.ShowMenu (SCREEN.TITLE, true);
		// Five slots, though at most three are filled; every loop over it skips empty or destroyed
		// slots.
		currentEnemies = new GameObject[5]; //set size to 5.
		music = GetComponent<AudioSource>();
	}

	//we start level based on the below mechanism.
	// 1-10 = only 1 enemy will spawn.
	// 11-20 = 2 enemies will spawn.
	// 21-infinity = only 3 enemies will spawn.
	// We keep track of these enemies and player in currentEnemies[] & currentPlayer variables.
	public void StartLevel(int level)
	{
		// Levels of 0 or below also take the one-enemy branch.
		music.Pause();
		currentLevel = level;
		uIManager.ShowMenu (SCREEN.GAMEPLAY, true);

		// players and enemies share indexes; the saved character picks the player and is excluded
		// from the first enemy roll.
		int playerIndex = PlayerPrefs.GetInt("character", 0);
		if(currentLevel <= 10) {
			fence.SetActive(false);
			//spawn 1 enemy only.
			int randomIndex = Random.Range(0, enemies.Length);
			// On a clash the roll steps up one and wraps: with 4 enemies and character 3, a roll
			// of 3 becomes 0.
			if(randomIndex == playerIndex) //we dont want duplicate.
			{
				randomIndex++;
				if(randomIndex >= enemies.Length)
				{
					randomIndex = 0;
				}
			}

			//spawn player
			currentPlayer = Instantiate(players[playerIndex], playerSpot.position, Quaternion.identity);
			//spawn enemy
			currentEnemies[0] = Instantiate(enemies[randomIndex], enemySpot.position, Quaternion.identity);
			currentEnemies[0].GetComponent<EnemyAI>().target = currentPlayer;
			// Must match the number spawned, because OnEnemyDeath counts it down to decide the
			// win.
			enemiesToKill = 1;
		}
		else if(currentLevel > 10 && currentLevel <= 20) {
			fence.SetActive(true);
			int randomIndex = Random.Range(0, enemies.Length);
			if(randomIndex == playerIndex) //we dont want duplicate.
			{
				randomIndex++;
				if(randomIndex >= enemies.Length)
				{
					randomIndex = 0;
				}
			}
			// The second enemy takes the next index, wrapping to 0.
			int randomIndex1 = randomIndex+1;
			if(randomIndex1 >= enemies.Length)
			{
				randomIndex1 = 0;
			}
			//spawn player
			currentPlayer = Instantiate(players[playerIndex], playerSpot.position, Quaternion.identity);
			//spawn enemy
			currentEnemies[0] = Instantiate(enemies[randomIndex], enemySpot.position, Quaternion.identity);
			// Offset one unit in z so the two enemies do not overlap.
			currentEnemies[1] = Instantiate(enemies[randomIndex1], new Vector3(enemySpot.position.x, enemySpot.position.y, enemySpot.position.z-1), Quaternion.identity);
			currentEnemies[0].GetComponent<EnemyAI>().target = currentPlayer;
			currentEnemies[1].GetComponent<EnemyAI>().target = currentPlayer;
			enemiesToKill = 2;
		}
		else {
			fence.SetActive(true);
			int randomIndex = Random.Range(0, enemies.Length);
			if(randomIndex == playerIndex) //we dont want duplicate.
			{
				randomIndex++;
				if(randomIndex >= enemies.Length)
				{
					randomIndex = 0;
				}
			}
			int randomIndex1 = randomIndex+1;
			int randomIndex2 = randomIndex+2;
			if(randomIndex1 >= enemies.Length)
			{
				randomIndex1 = 0;
			}
			if(randomIndex2 >= enemies.Length)
			{
				// The third wraps to 1, not 0: with 4 enemies and a first index of 2, the picks
				// are 2, 3 and 1.
				randomIndex2 = 1;
			}
			//spawn player
			currentPlayer = Instantiate(players[playerIndex], playerSpot.position, Quaternion.identity);
			//spawn enemy
			currentEnemies[0] = Instantiate(enemies[randomIndex], enemySpot.position, Quaternion.identity);
			currentEnemies[1] = Instantiate(enemies[randomIndex1], new Vector3(enemySpot.position.x, enemySpot.position.y, enemySpot.position.z-1), Quaternion.identity);
			// Placed one unit the other way in z from the second enemy.
			currentEnemies[2] = Instantiate(enemies[randomIndex2], new Vector3(enemySpot.position.x, enemySpot.position.y, enemySpot.position.z+1), Quaternion.identity);
			currentEnemies[0].GetComponent<EnemyAI>().target = currentPlayer;
			currentEnemies[1].GetComponent<EnemyAI>().target = currentPlayer;
			currentEnemies[2].GetComponent<EnemyAI>().target = currentPlayer;
			enemiesToKill = 3;
		}
	}

	/// <summary>
	/// Restarts the current level.
	/// </summary>
	public void RestartCurrentLevel()
	{
		music.Pause();
		uIManager.ShowMenu (SCREEN.GAMEPLAY, true);
		
		//kill the player.
		DestroyImmediate(currentPlayer);

		//kill the enemies.
		for(int i=0; i<currentEnemies.Length; i++)
		{
			// A destroyed object tests false, so slots left from earlier levels are skipped.
			if(currentEnemies[i])
				DestroyImmediate(currentEnemies[i]);
		}
		
		// DestroyImmediate acts at once, unlike Destroy, so the old fighters are gone before new
		// ones spawn at the same spots this frame.
		StartLevel(currentLevel);
	}

	/// <summary>
	/// Continues the current level.
	/// </summary>
	public void ContinueCurrentLevel()
	{
		music.Pause();
		uIManager.ShowMenu(SCREEN.GAMEPLAY, true);

		//kill the player.
		DestroyImmediate(currentPlayer);

		//spawn player at player spawn position.
		int playerIndex = PlayerPrefs.GetInt("character", 0);
		// Only the player respawns; surviving enemies keep their places.
		currentPlayer = Instantiate(players[playerIndex], playerSpot.position, Quaternion.identity);

		for(int i=0; i<currentEnemies.Length; i++)
		{
			if(!currentEnemies[i])
				continue;
			// Until set here, each enemy still targets the destroyed player.
			currentEnemies[i].GetComponent<EnemyAI>().target = currentPlayer;
			currentEnemies[i].GetComponent<EnemyAI>().enableAI = false;
			currentEnemies[i].GetComponent<EnemyAI>().enableAI = true;
		}
	}

	/// <summary>
	/// Starts the next level.
	/// </summary>
	public void StartNextLevel()
	{
		// Advancing goes through StartLevel, so passing 10 or 20 changes the enemy count.
		currentLevel++;
		uIManager.ShowMenu (SCREEN.GAMEPLAY, true);

        //kill the player.
        DestroyImmediate(currentPlayer);

		//kill the enemies.
		for(int i=0; i<currentEnemies.Length; i++)
		{
			if(currentEnemies[i])
				DestroyImmediate(currentEnemies[i]);
		}

		StartLevel(currentLevel);
	}

	public void GoToHome()
	{
		// Only this path resumes the music; a deferred Destroy suffices because nothing spawns
		// this frame.
		music.Play();

		uIManager.ShowMenu (SCREEN.TITLE, true);

		//kill player
		Destroy(currentPlayer);

		//kill enemies
		for(int i=0; i<currentEnemies.Length; i++)
		{
			if(currentEnemies[i])
				Destroy(currentEnemies[i]);
		}
	}

	/// <summary>
	/// On enemy death, we reduce number of enemies to kill.
	/// IF there are no more enemies, we trigger Game-Over Ads and display
	/// LevelCompleted Screen, in other words Player WON.
	/// </summary>
	public void OnEnemyDeath()
	{
		// Every call at or below zero schedules both invokes again.
		enemiesToKill--;
		if(enemiesToKill <= 0) {
			// Invoke finds methods by name, so renaming them breaks these calls silently. The ad
			// runs at 2 s, the level-complete screen at 4 s.
			Invoke("ShowGameOverAds", 2f);//optional
			Invoke("OnLevelCompleted", 4f);
		}
	}

	/// <summary>
	/// On player death, Game ends and ContinueScreen is displayed.
	/// </summary>
	public void OnPlayerDeath()
	{
		// The continue screen appears 1.5 s after the death.
		Invoke("OnGameOver", 1.5f);
	}

	void ShowGameOverAds()
	{
		AdsManager.getInstance.ShowGameOverInterstitial();
	}

	void OnGameOver()
	{
		uIManager.ShowMenu (SCREEN.CONTINUE, true);
	}

	void OnLevelCompleted()
	{
		uIManager.ShowMenu (SCREEN.LEVELCOMPLETED, true);
	}

}
