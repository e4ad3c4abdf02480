/// <summary>
/// The reward ids of bundle, event and exchange rewards.
/// </summary>
public enum DynamicSpreeItemType
{
	Gold,
	Diamond,
	Missile,
	StartSprint,
	Reserve,
	Shield,
	RevivalSprint,
	Performance,
	Cactus,
	Chain,
	Bat,
	Motor,
	Season,
	AddNitrogen
}
