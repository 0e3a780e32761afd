/// <summary>
/// Input type.
/// </summary>
public enum INPUTTYPE{
	/// <summary>
	/// Values spaced 0, 5, 10.
	/// </summary>
	KEYBOARD = 0,
	JOYPAD = 5,
	TOUCHSCREEN = 10
}
