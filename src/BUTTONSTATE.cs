/// <summary>
/// Lists the states that the character selection action button can be in.
/// </summary>
public enum BUTTONSTATE
{
    WATCHVIDEO,
    SELECT,
    SELECTED
}
