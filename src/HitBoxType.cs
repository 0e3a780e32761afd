/// <summary>
/// Hit box position.
/// </summary>
public enum HITBOX{
	/// <summary>
	/// Set on each HitBox; the struck box's value goes to Fighter.GotHitAt.
	/// </summary>
	HEAD,
	LEFTARM,
	RIGHTARM,
	LEFTHAND,
	RIGHTHAND,
	STOMACH,
	LEFTLEG,
	RIGHTLEG,
	LEFTFOOT,
	RIGHTFOOT,
	BODY
}
