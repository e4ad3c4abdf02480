/// <summary>
/// What a mission tier gives.
/// </summary>
public enum MissionRewardType
{
	Coin,
	Diamond,
	Performance,
	Reserve,
	RevivalSprint,
	Shield,
	StartSprint
}
