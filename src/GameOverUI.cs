/*
 * Game-over screen that plays the "Failed" sound whenever it is shown. Its restart and home
 * buttons play a tap, then 0.3 s later ask the GameManager to restart the level or go home.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverUI : MonoBehaviour
{

                // Use this for initialization
	void Start ()
	{
		
	}
	
                // Update is called once per frame
	void Update ()
	{
		
	}

    void OnEnable()
    {
        GlobalAudioPlayer.PlaySFX("Failed");
    }

    public void OnClickRestart()
    {
        GlobalAudioPlayer.PlaySFX("Tap");
        Invoke("RestartLevel", 0.3f);
    }

    void RestartLevel()
    {
        GameManager.getInstance.RestartCurrentLevel();
    }

    void GoHome()
    {
        GameManager.getInstance.GoToHome();
    }

    public void OnClickHome()
    {
        GlobalAudioPlayer.PlaySFX("Tap");

        Invoke("GoHome", 0.3f);
    }

    public void InitializeGameOver(int time , int remainingTime)
    {
        
    }
	
	
}
