/// <summary>
/// Range.
/// </summary>
public enum RANGE{
	/// <summary>
	/// Ordered nearest to farthest.
	/// </summary>
	ATTACKRANGE,
	CLOSERANGE,
	MIDRANGE,
	FARRANGE
}
