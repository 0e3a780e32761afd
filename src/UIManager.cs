using UnityEngine;

/// <summary>
/// Switches the UI screens: the screen of the given type is shown and every other one hidden.
/// </summary>
public class UIManager : MonoBehaviour
{
	public UI_Screen[] UIMenus;
	public UIFader UI_fader;

	public void ShowMenu(SCREEN type, bool fade = false)
	{
		foreach(UI_Screen screen in UIMenus)
		{
			screen.UI_Gameobject.SetActive(screen.type == type);
		}

		// Only GameManager's screen changes pass fade.
		if(fade)
		{
			UI_fader.Fade(UIFader.FADE.FadeIn, 0.5f, 0f);
		}
	}
}
