/// <summary>
/// What a mission counts.
/// </summary>
public enum MissionInfoType
{
	GetCoin,
	PassLevel,
	Knocked,
	BuyProp,
	Roller,
	Spiral,
	UpdateMotor
}
