using UnityEngine;

/// <summary>
/// Player animations.
/// </summary>
public enum FIGHTERANIM{
	/// <summary>
	/// Passed to FighterAnimCtrler.PlayAnimation; FighterMotor uses IDLE and WALKING.
	/// </summary>
	IDLE,
	WALKING,
	PUNCH,
	KICK,
	HITREACTION,
}
