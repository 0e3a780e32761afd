/// <summary>
/// Enemy tactic.
/// </summary>
public enum ENEMYTACTIC{
	/// <summary>
	/// Tactics ordered from closing in to standing still.
	/// </summary>
	ENGAGE,
	KEEPCLOSEDISTANCE,
	KEEPMEDIUMDISTANCE,
	KEEPFARDISTANCE,
	STANDSTILL
}
