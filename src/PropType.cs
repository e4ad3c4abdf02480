/// <summary>
/// The boosts; the numbers are the indexes of GameData.propDatas ("Prop{i}Count").
/// </summary>
public enum PropType
{
	Coin,
	StartSprint,
	Reserve,
	Shield,
	RevivalSprint,
	Performance,
	Missile,
	AddNitrogen,
	Roll,
	Nitrogen,
	Weapon
}
