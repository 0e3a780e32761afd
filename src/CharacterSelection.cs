/*
 * Runs the character picker. Next and previous buttons move a browsed index, and UpdateButtons
 * turns that index into a thumbnail, arrow visibility and a button label. The action button either
 * asks AdsManager for a rewarded video or saves the index under the PlayerPrefs key "character".
 * The handler for a completed video is added to the static AdsManager event in OnEnable and
 * removed in OnDisable. That handler moves the state to SELECT, so the next tap saves.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CharacterSelection : MonoBehaviour
{
    /// <summary>
    /// Index into characterThumbnails of the character being browsed. The arrow handlers keep it
    /// between 0 and Length - 1.
    /// </summary>
    public int currentCharacter;
    public Image thumbnail;
    public Sprite[] characterThumbnails;
    public BUTTONSTATE currentState;
    public Text actionBtnTxt;
    public GameObject nextCharBtn, prevCharBtn;

    private void OnEnable()
    {
        int select = PlayerPrefs.GetInt("character", 0);
        if (select == currentCharacter)
        {
            currentState = BUTTONSTATE.SELECT;
        }
        else
        {
            currentState = BUTTONSTATE.WATCHVIDEO;
        }

        // The browsed index now equals the saved one, so UpdateButtons sets SELECTED and replaces
        // the state chosen just above.
        currentCharacter = select;
        UpdateButtons();
        AdsManager.OnCompleteRewardVideo += this.OnCompleteRewardedVideo;
    }

    private void OnDisable()
    {
        AdsManager.OnCompleteRewardVideo -= this.OnCompleteRewardedVideo;
    }


    /// <summary>
    /// Sets the state by comparing the browsed index with the saved one: SELECTED if they are
    /// equal, WATCHVIDEO otherwise. SELECT is never produced here.
    /// </summary>
    void UpdateButtons()
    {
        int select = PlayerPrefs.GetInt("character", 0);
        if (select == currentCharacter)
        {
            currentState = BUTTONSTATE.SELECTED;
        }
        else
        {
            currentState = BUTTONSTATE.WATCHVIDEO;
        }

        switch (currentState)
        {
            case BUTTONSTATE.WATCHVIDEO:
                actionBtnTxt.text = "Watch Video";
                break;
            case BUTTONSTATE.SELECT:
                actionBtnTxt.text = "Select";
                break;
            case BUTTONSTATE.SELECTED:
                actionBtnTxt.text = "Selected";
                break;
        }

        thumbnail.sprite = characterThumbnails[currentCharacter];

        // Example with 3 thumbnails: index 2 hides next, index 0 hides previous, and index 1 shows
        // both.
        if (currentCharacter < characterThumbnails.Length - 1)
        {
            nextCharBtn.SetActive(true);
        }
        else
        {
            nextCharBtn.SetActive(false);
        }
        if (currentCharacter > 0)
        {
            prevCharBtn.SetActive(true);
        }
        else
        {
            prevCharBtn.SetActive(false);
        }
    }

    public void OnClickBack()
    {
        GlobalAudioPlayer.PlaySFX("Tap");
        Invoke("GoBack", 0.3f);
    }

    void GoBack()
    {
        GameManager.getInstance.uIManager.ShowMenu(SCREEN.TITLE);
    }

    void StartVideo()
    {
        AdsManager.getInstance.ShowRewardedVideo();
    }

    public void OnSelectCharacter()
    {
        GlobalAudioPlayer.PlaySFX("Tap");
        Invoke("SelectCurrentCharacter", 0.3f);
    }

    /// <summary>
    /// Runs 0.3 s after the tap. SELECT saves the browsed index, WATCHVIDEO requests the ad, and
    /// SELECTED only refreshes.
    /// </summary>
    void SelectCurrentCharacter()
    {
        if (currentState == BUTTONSTATE.SELECT)
        {
            currentState = BUTTONSTATE.SELECTED;
            PlayerPrefs.SetInt("character", currentCharacter);
        }
        else if (currentState == BUTTONSTATE.WATCHVIDEO)
        {
            StartVideo();
        }

        UpdateButtons();
    }

    void OnCompleteRewardedVideo()
    {
        // Only the label changes: UpdateButtons would work the state out again from the saved
        // index and put "Watch Video" back.
        currentState = BUTTONSTATE.SELECT;
        actionBtnTxt.text = "Select";
    }

  
    /// <summary>
    /// UpdateButtons drops an earned SELECT back to WATCHVIDEO as soon as the player browses to
    /// another character.
    /// </summary>
    public void OnClickNextCharacter()
    {
        GlobalAudioPlayer.PlaySFX("Tap");
        if (currentCharacter < characterThumbnails.Length - 1)
        {
            currentCharacter++;
        }
        UpdateButtons();
    }

    public void OnClickPreviousCharacter()
    {
        GlobalAudioPlayer.PlaySFX("Tap");
        if (currentCharacter > 0)
        {
            currentCharacter--;
        }
        UpdateButtons();
    }

    public void OnClickNext()
    {
        GlobalAudioPlayer.PlaySFX("Tap");
        Invoke("GotoNextScreen", 0.3f);
    }

    void GotoNextScreen()
    {
        GameManager.getInstance.uIManager.ShowMenu(SCREEN.LEVELSELECTION);
    }
}
