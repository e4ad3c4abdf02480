/// <summary>
/// The steps of the tutorial guide.
/// </summary>
public enum GuideType
{
	USE_MISSILE,
	UPDATE_MOTOR,
	END_UPDATE_MOTOR,
	START_SELECT_WEAPON,
	FINISH
}
