/// <summary>
/// The reward ids of bundle, event and exchange rewards.
/// </summary>
public enum DynamicSpreeItemType
{
	Gold,
	Diamond,
	EnergyDrink,
	Health,
	EquipLevel,
	FortressLevel,
	SpeedLevel,
	FirePower,
	Gun,
	Convex,
	Flower,
	Motor,
	Season,
	MacheteLevel
}
