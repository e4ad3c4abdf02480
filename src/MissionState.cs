/// <summary>
/// A mission tier's state, saved as its number.
/// </summary>
public enum MissionState
{
	Undone,
	Done,
	Received
}
