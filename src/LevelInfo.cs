/*
 * Level button that reads its lock state and saved stars from PlayerPrefs each time it is enabled.
 * It uses the levelIndex set by LevelSelectionUI. Level 1 is unlocked by writing its own flag, and
 * other levels open when "level{n}" holds 1. Clicking always plays a tap, and an unlocked level
 * starts through the GameManager after onClickDelay.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public class LevelInfo : MonoBehaviour
{
    public  Text levelTxt;
    public  int levelNo;
    [HideInInspector]
    public int levelIndex;
    public Image locked;
    public Image star1, star2, star3;
    public bool isLocked;
    public float onClickDelay;

    public Sprite starnormal;
    public Sprite stardisabled;

    private void OnEnable()
    {
        // Replaces any inspector value with 0.5 s on every enable.
        onClickDelay = 0.5f;

        string section = "level" + levelIndex;
        if (levelIndex == 1)
        {
            PlayerPrefs.SetInt(section, 1);
        }

        if (PlayerPrefs.GetInt(section, 0) == 1)
        {
            isLocked = false;
            locked.gameObject.SetActive(false);
        }
        else
        {
            isLocked = true;
            locked.gameObject.SetActive(true);
        }

        UpdateStars(isLocked);
    }

    private void Awake()
    {
        // Registered in Awake, which runs once, rather than OnEnable, so repeated enables do not
        // add the listener again.
        GetComponent<Button>().onClick.AddListener(OnSelectLevel);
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
    /// A locked level shows no stars, whatever is saved. A saved value outside 0 to 3 matches no
    /// case and leaves the sprites as they were.
    /// </summary>
    void UpdateStars(bool islocked)
    {
        if (islocked)
        {
            star1.sprite = stardisabled;
            star2.sprite = stardisabled;
            star3.sprite = stardisabled;
            return;
        }

        string section = "level" + levelIndex + "stars";
        int n = PlayerPrefs.GetInt(section, 0);
        switch (n)
        {
            case 0:
                star1.sprite = stardisabled;
                star2.sprite = stardisabled;
                star3.sprite = stardisabled;
                break;
            case 1:
                star1.sprite = starnormal;
                star2.sprite = stardisabled;
                star3.sprite = stardisabled;
                break;
            case 2:
                star1.sprite = starnormal;
                star2.sprite = starnormal;
                star3.sprite = stardisabled;
                break;
            case 3:
                star1.sprite = starnormal;
                star2.sprite = starnormal;
                star3.sprite = starnormal;
                break;
        }

    }

    void OnSelectLevel()
    {
        GlobalAudioPlayer.PlaySFX("Tap");

        if (isLocked)
        {
            return;
        }

        Invoke("StartSelectedLevel", onClickDelay);
    }

    void StartSelectedLevel()
    {
        GameManager.getInstance.StartLevel(levelIndex);
    }
}
