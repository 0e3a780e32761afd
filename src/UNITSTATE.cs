/// <summary>
/// Unit state.
/// </summary>
public enum UNITSTATE{
	/// <summary>
	/// IDLE has value 0, so an unassigned UNITSTATE field reads as IDLE.
	/// </summary>
	IDLE,
	WALK,
	JUMPING,
	LAND,
	JUMPKICK,
	PUNCH,
	KICK,
	ATTACK,
	DEFEND,
	HIT,
	DEATH,
	THROW,
	PICKUPITEM,
	KNOCKDOWN,
	KNOCKDOWNGROUNDED,
	GROUNDPUNCH,
	GROUNDKICK,
	GROUNDHIT,
	STANDUP,
	USEWEAPON
}
