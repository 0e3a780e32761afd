using UnityEngine;

/// <summary>
/// Player type.
/// </summary>
public enum FIGHTER
{
	/// <summary>
	/// Stored per fighter in FighterStats.fighterType.
	/// </summary>
	LAZY,
	ACTIVE,
	AGRESSIVE
}
