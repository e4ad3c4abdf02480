/// <summary>
/// What a daily login reward gives.
/// </summary>
public enum DailyRewardType
{
	Gold,
	Diamond
}
