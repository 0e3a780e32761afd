/// <summary>
/// Button.
/// </summary>
public enum BUTTON
{
	/// <summary>
	/// Raised by FighterInputs: PUNCHLEFT from Fire1, PUNCHRIGHT from Fire2, the others from the
	/// jump, block and kick buttons.
	/// </summary>
	PUNCHLEFT,
	PUNCHRIGHT,
	JUMP,
	BLOCK,
	KICK
}
