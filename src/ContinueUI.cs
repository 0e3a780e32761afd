/*
 * Offers a continue with a countdown that steps from 2 to 0, one step every 2 seconds. If no video
 * is being watched when the count ends, it hides itself, shows a game-over interstitial 1.5 s
 * later and the game-over screen 1 s after that. Tapping to watch a rewarded video freezes the
 * countdown. The AdsManager events then either continue the level or restart the countdown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ContinueUI : MonoBehaviour
{
    public Image counter;
    public Sprite[] countSprites;

    int currentCount = 2;
    bool isWatchingVideo;

    void OnEnable()
    {
        AdsManager.OnCompleteRewardVideo += this.OnCompleteRewardedVideo;
        // A finished video continues the level; a failed one restarts the countdown.
        AdsManager.OnFailedRewardedVideo += this.OnCancelledRewardedVideo;
        isWatchingVideo = false;
        // Reset on every enable, so a second continue offer starts again from sprite index 2.
        // countSprites needs at least three entries.
        currentCount = 2;
        StopAllCoroutines();
        StartCoroutine(UpdateCounter());
        counter.sprite = countSprites[currentCount];
    }

    void OnDisable()
    {
        AdsManager.OnCompleteRewardVideo -= this.OnCompleteRewardedVideo;
        AdsManager.OnFailedRewardedVideo -= this.OnCancelledRewardedVideo;
        CancelInvoke();
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Trace from 2: wait 2 s, show 1, wait 2 s, show 0, wait 2 s, then fail, 6 s in all. The video
    /// flag is checked only after each wait.
    /// </summary>
    IEnumerator UpdateCounter()
    {
        yield return new WaitForSeconds(2f);
        while (currentCount > 0 && !isWatchingVideo)
        {
            currentCount--;
            counter.sprite = countSprites[currentCount];
            GlobalAudioPlayer.PlaySFX("CountDown");
            yield return new WaitForSeconds(2f);
        }
        if (!isWatchingVideo)
        {
            OnFailedVideo();
        }
    }

    void OnFailedVideo()
    {
        // Deactivating runs OnDisable right away, so its CancelInvoke happens before the Invoke
        // below is scheduled.
        this.gameObject.SetActive(false);
        Invoke("ShowInterstitial", 1.5f);
    }

    void ShowInterstitial()
    {
        AdsManager.getInstance.ShowGameOverInterstitial();
        Invoke("ShowGameOverUI", 1f);
    }

    void ShowGameOverUI()
    {
        GameManager.getInstance.uIManager.ShowMenu(SCREEN.GAMEOVER);
    }

    public void OnWatchVide()
    {
        GlobalAudioPlayer.PlaySFX("Tap");
        // Halts the countdown until the video completes or fails.
        isWatchingVideo = true;
        AdsManager.getInstance.ShowRewardedVideo();
    }

    public void OnCompleteRewardedVideo()
    {
        GameManager.getInstance.ContinueCurrentLevel();
    }

    void OnCancelledRewardedVideo()
    {
        // Resets the countdown and its sprite to the starting value of 2 and begins again.
        StopAllCoroutines();
        isWatchingVideo = false;
        currentCount = 2;
        counter.sprite = countSprites[currentCount];
        StartCoroutine(UpdateCounter());
    }
}
