/// <summary>
/// Player states.
/// </summary>
public enum FIGHTERSTATES{
    /// <summary>
    /// The single IDLE value is the whole set.
    /// </summary>
    IDLE
}
