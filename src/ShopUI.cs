/*
 * Gun picker whose button label doubles as its state. The label reads "Selected" when the shown
 * gun is the one saved under "gun", "Watch Video" otherwise, and "Select" after a rewarded video
 * completes. OnSelectCurrentItem acts on that text, so the strings must match exactly.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShopUI : MonoBehaviour {

	int currentItem;

	public Image gunThumb;
	public Sprite[] allGuns;
    public Text btnLable;
    public GameObject nextItemBtn, prevItemBtn;
    
	void OnEnable(){
		// The saved index must be within allGuns, since it indexes the array at once.
		currentItem = PlayerPrefs.GetInt ("gun", 0);
		UpdateGunAndButtons ();
		AdsManager.OnCompleteRewardVideo += this.OnCompleteRewardedVideo;
		AdsManager.OnFailedRewardedVideo += this.OnFailedRewardedVideo;
	}

	void OnDisable(){
		AdsManager.OnCompleteRewardVideo -= this.OnCompleteRewardedVideo;
		AdsManager.OnFailedRewardedVideo -= this.OnFailedRewardedVideo;
	}

	void UpdateGunAndButtons(){
		gunThumb.sprite = allGuns [currentItem];
		// The handlers below wrap around: past the end goes to 0, before 0 goes to the last. So
		// both buttons show while there is more than one gun.
		if (allGuns.Length > 1) {
			nextItemBtn.SetActive (true);
		} else {
			nextItemBtn.SetActive (false);
		}
		if (allGuns.Length > 1) {
			prevItemBtn.SetActive (true);
		} else {
			prevItemBtn.SetActive (false);
		}

        int gunIndex = PlayerPrefs.GetInt("gun", 0);
        if (currentItem == gunIndex)
        {
            btnLable.text = "Selected";
        }
        else
        {
            btnLable.text = "Watch Video";
        }
	}

	// Use this for initialization
	void Start ()
    {

	}

	// Update is called once per frame
	void Update ()
    {

	}

	public void OnClickBack()
    {
		GlobalAudioPlayer.PlaySFX("Tap");
	}

	/// <summary>
	/// Example with 4 guns: next from 3 gives 0, and previous from 0 gives 3.
	/// </summary>
	public void OnClickNextItem()
    {
		GlobalAudioPlayer.PlaySFX("Tap");

		currentItem++;
		if (currentItem >= allGuns.Length) {
			currentItem = 0;
		}
		// The refresh relabels from the saved index, so an earned "Select" is lost on browsing
		// away.
		UpdateGunAndButtons ();
    }

	public void OnClickPreviousItem()
    {
		GlobalAudioPlayer.PlaySFX("Tap");
		currentItem--;
		if (currentItem < 0) {
			currentItem = allGuns.Length - 1;
		}
		UpdateGunAndButtons ();
    }

	public void OnSelectCurrentItem()
    {
		GlobalAudioPlayer.PlaySFX("Tap");
		// Saving makes the refresh show "Selected". While "Selected" shows, a tap only plays the
		// sound.
		if (btnLable.text == "Select") {
			PlayerPrefs.SetInt ("gun", currentItem);
			PlayerPrefs.Save ();
			UpdateGunAndButtons ();
		} else if (btnLable.text == "Watch Video") {
			AdsManager.getInstance.ShowRewardedVideo ();
        }
	}

	void OnCompleteRewardedVideo()
    {
		btnLable.text = "Select";
	}

	void OnFailedRewardedVideo()
    {

	}
}
