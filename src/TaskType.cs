/// <summary>
/// The extra goal of a level (LevelTask).
/// </summary>
public enum TaskType
{
	NoDamage,
	Spiral,
	Roller,
	Knocked,
	GetCoin,
	UseMotor,
	LimitTime,
	UseWeapon
}
