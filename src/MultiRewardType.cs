/// <summary>
/// The reward codes of the multiplayer reward tables.
/// </summary>
public enum MultiRewardType
{
	Gold,
	Diamond,
	Prop_Missile,
	Prop_StartSprint,
	Prop_Reserve_Double,
	Prop_Shield,
	Prop_RevivalSprint,
	Prop_Performance,
	Weapon_Cactus,
	Weapon_Chain,
	Weapon_Bat,
	Prop_AddNitrogen
}
