/// <summary>
/// The kind of a race.
/// </summary>
public enum LevelType
{
	Classic,
	Fence,
	Knockout,
	Guide,
	CompetitionClassic,
	CompetitionFence,
	MultiplayerClassic,
	MultiplayerKnockout
}
