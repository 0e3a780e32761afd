/*
 * On each enable, turns the player's remaining HealthSystem hit points into 0 to 3 stars and shows
 * that many star objects. It writes the stars to PlayerPrefs under "level{n}stars" and an unlock
 * flag of 1 under "level{n+1}", the keys LevelInfo reads. It then plays the victory sound and
 * chains one star sound per earned star. The buttons play a tap and act through the GameManager
 * 0.3 s later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class LevelCompletedUI : MonoBehaviour 
{
	public GameObject star1;
	public GameObject star2;
	public GameObject star3;

	int starsCount;


    void OnEnable()
    {
        int remainingHp = GameManager.getInstance.currentPlayer.GetComponent<HealthSystem>().CurrentHp;
        // Examples: 95 gives 3 stars, 90 and 51 give 2, 50 and 31 give 1, and 30 or less gives 0.
        if (remainingHp > 90)
        {
            starsCount = 3;
        }
        else if (remainingHp <= 90 && remainingHp > 50)
        {
            starsCount = 2;
        }
        else if (remainingHp <= 50 && remainingHp > 30)
        {
            starsCount = 1;
        }
        else
        {
            starsCount = 0;
        }

        star1.gameObject.SetActive(false);
        star2.gameObject.SetActive(false);
        star3.gameObject.SetActive(false);

        switch (starsCount)
        {
            case 0:
                star1.gameObject.SetActive(false);
                star2.gameObject.SetActive(false);
                star3.gameObject.SetActive(false);
                break;
            case 1:
                star1.gameObject.SetActive(true);
                star2.gameObject.SetActive(false);
                star3.gameObject.SetActive(false);
                break;
            case 2:
                star1.gameObject.SetActive(true);
                star2.gameObject.SetActive(true);
                star3.gameObject.SetActive(false);
                break;
            case 3:
                star1.gameObject.SetActive(true);
                star2.gameObject.SetActive(true);
                star3.gameObject.SetActive(true);
                break;
        }

        string starsKey = "level" + GameManager.getInstance.currentLevel + "stars";
        // Overwrites any earlier score for this level, even a higher one.
        PlayerPrefs.SetInt(starsKey, starsCount);

        string nextLevelKey = "level" + (GameManager.getInstance.currentLevel + 1);
        // Example: finishing level 4 writes "level4stars" and sets "level5" to 1.
        PlayerPrefs.SetInt(nextLevelKey, 1);

        PlayerPrefs.Save();

        if (starsCount > 0)
        {
            // The second and third star sounds follow 0.5 s and 0.75 s after the one before, each
            // only if the count reaches it. Three stars sound at 0.1, 0.6 and 1.35 s.
            Invoke("PlayStarInSound", 0.1f);
        }

        PlayLevelCompletedSound();
    }

    void PlayStarInSound()
    {
        GlobalAudioPlayer.PlaySFX("StarHit");
        if (starsCount > 1)
        {
            Invoke("PlayStarInSound2", 0.5f);
        }
    }

    void PlayStarInSound2()
    {
        GlobalAudioPlayer.PlaySFX("StarHit");
        if (starsCount > 2)
        {
            Invoke("PlayStarInSound3", 0.75f);
        }
    }

    void PlayStarInSound3()
    {
        GlobalAudioPlayer.PlaySFX("StarHit");
    }

    void PlayLevelCompletedSound()
    {
        GlobalAudioPlayer.PlaySFX("Victory");
    }


	// Use this for initialization
	void Start ()
    {

	}

	// Update is called once per frame
	void Update ()
    {

	}

	public void InitializeLevelComplete(int stars,int time,int remainingTime)
    {
		
	}

	public void OnClickRestart()
    {
		GlobalAudioPlayer.PlaySFX("Tap");
        Invoke("RestartCurrentLevel", 0.3f);
	}

	void RestartCurrentLevel()
	{
		GameManager.getInstance.RestartCurrentLevel ();
	}

	void GoHome()
	{
		GameManager.getInstance.GoToHome ();
	}

    void LoadNextLevel()
    {
        GameManager.getInstance.StartNextLevel();
    }

	public void OnClickHome()
    {
		GlobalAudioPlayer.PlaySFX("Tap");

		Invoke ("GoHome", 0.3f);
	}

    public void OnClickNextLevel()
    {
        GlobalAudioPlayer.PlaySFX("Tap");

        Invoke("LoadNextLevel", 0.3f);
    }
}
