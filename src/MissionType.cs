/// <summary>
/// Whether a mission counts all time or today only.
/// </summary>
public enum MissionType
{
	Add_Up,
	Daily
}
