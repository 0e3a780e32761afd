/*
 * Title screen. Each enable schedules a cross-promotional interstitial 2 s later, and Play
 * switches to character selection after 0.3 s. Other buttons play a tap, and some of them open
 * external pages.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TitleUI : MonoBehaviour
{

	[HideInInspector]
	public SCREEN type;
	private void OnEnable()
    {
        // Scheduled on every enable, so each return to the title shows the ad again.
        Invoke("showCrossPromoAd", 2f);
    }

    void showCrossPromoAd()
    {
        AdsManager.getInstance.ShowCrosspromotionalInterstitial();
    }

	// Use this for initialization
	void Awake ()
    {
		
	}

	// Update is called once per frame
	void Update ()
    {
		if (Input.GetKeyDown (KeyCode.Escape))
        {
			OnBack (type);
		}
	}
	public void OnBack(SCREEN thisView)
    {
	}

	public void OnClickPlay()
    {
		GlobalAudioPlayer.PlaySFX ("Tap");
        Invoke("ShowCharacterSelection", 0.3f);
	}

    void ShowCharacterSelection()
    {
        GameManager.getInstance.uIManager.ShowMenu(SCREEN.CHARACTERSELECTION);     
    }


	void ShowLoading()
    {
	}

	void HideLoading()
    {
	}
 
    public void OnClickMoreGames()
    {
        GlobalAudioPlayer.PlaySFX("Tap");
        // Application.OpenURL hands the address to the operating system, which opens it outside
        // the game.
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Dev+Team");
    }

    public void OnClickPrivacyPolicy()
    {
        GlobalAudioPlayer.PlaySFX("Tap");
        Application.OpenURL("http://studio.example/privacy-policy.html");
    }

    public void OnClickLeaderboards()
    {
    }

	public void OnClickShop()
    {
		GlobalAudioPlayer.PlaySFX ("Tap");
	}
	
}
