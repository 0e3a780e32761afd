/*
 * Identifies the UI screens passed to the UI manager's ShowMenu.
 */
using UnityEngine;

/// <summary>
/// UIScreens.
/// </summary>
public enum SCREEN{
	TITLE,
	GAMEOVER,
	CHARACTERSELECTION,
	LEVELCOMPLETED,
	CONTINUE,
	LEVELSELECTION,
	TOUCHCONTROLS,
	GAMEPLAY,
	NONE
}
