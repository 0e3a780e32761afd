/*
 * Numbers a fixed set of level buttons by page: each gets levelNo + page × 10. For example,
 * levelNo 3 on page 2 becomes level 23.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelectionUI : MonoBehaviour
{
    public LevelInfo[] levels;
    int currentPage;

    [HideInInspector]
    public SCREEN type = SCREEN.LEVELSELECTION;

    // Use this for initialization
    void OnEnable()
    {
        InitializeLevels();
    }

    private void InitializeLevels()
    {
        for (int i = 0; i < levels.Length; i++)
        {
            int lvlNumber = levels[i].levelNo + (currentPage * 10);
            levels[i].levelIndex = lvlNumber;
            levels[i].levelTxt.text = lvlNumber.ToString();
            // Switching the button off and on reruns LevelInfo.OnEnable, so it rereads lock and
            // stars for the new index.
            levels[i].gameObject.SetActive(false);
            levels[i].gameObject.SetActive(true);
        }
    }

    private void Awake()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBack();
        }
    }
    public void OnBack()
    {
        GlobalAudioPlayer.PlaySFX("Tap");
        Invoke("GoBack", 0.5f);
    }
    /// <summary>
    /// Escape or the back button reaches this after 0.5 s and returns to character selection.
    /// </summary>
    void GoBack()
    {
        GameManager.getInstance.uIManager.ShowMenu(SCREEN.CHARACTERSELECTION);
    }

    public void OnClickNextPage()
    {
        GlobalAudioPlayer.PlaySFX("Tap");
        Invoke("ShowNextPage", 0.5f);
    }

    public void OnClickPreviousPage()
    {
        GlobalAudioPlayer.PlaySFX("Tap");
        Invoke("ShowPreviousPage", 0.5f);
    }

    /// <summary>
    /// Pages have no upper limit here, while ShowPreviousPage stops at 0. currentPage is kept
    /// across enables.
    /// </summary>
    void ShowNextPage()
    {
        currentPage++;
        InitializeLevels();
    }

    void ShowPreviousPage()
    {
        if (currentPage > 0)
        {
            currentPage--;
        }
        InitializeLevels();
    }
}
