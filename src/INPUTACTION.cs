using UnityEngine;

/// <summary>
/// Player inputs.
/// </summary>
public enum INPUTACTION
{
	/// <summary>
	/// NONE first, so it is the default value 0.
	/// </summary>
	NONE,
	PUNCH,
	KICK,
	JUMP,
	DEFEND,
	WEAPONATTACK,
}
