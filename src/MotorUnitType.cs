/// <summary>
/// The upgradable parts of a motor.
/// </summary>
public enum MotorUnitType
{
	Engine,
	Tire,
	Nitrogen,
	Handling
}
