/*
 * Pairs a SCREEN value with the GameObject shown for it.
 */
using UnityEngine;

[System.Serializable]
public class UI_Screen
{
	public SCREEN type;
	public GameObject UI_Gameobject;
}
