/// <summary>
/// The weapons, in the order of their ids (0-3).
/// </summary>
public enum WeaponType
{
	Boots,
	Bat,
	Chain,
	Cactus
}
