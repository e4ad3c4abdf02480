/// <summary>
/// What one lottery draw gives.
/// </summary>
public enum LotteryAwardType
{
	Coin,
	Diamond,
	Motor,
	Weapon_Cactus,
	Weapon_Chain,
	Weapon_Bat,
	Missile,
	Reserve_Doubled,
	RevivalSprint,
	Shield,
	StartSprint,
	Performance,
	AddNitrogen
}
