using UnityEngine;

/// <summary>
/// Globaly used Player data for the mission.
/// </summary>
public static class GlobalPlayerData {

	/// <summary>
	/// Static fields keep their values across scene loads until the app restarts.
	/// </summary>
	public static GameObject Player1Prefab;
	public static Sprite PlayerHUDPortrait;

}
