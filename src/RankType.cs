/// <summary>
/// The leaderboards; the number is the server's "type" of a board.
/// </summary>
public enum RankType
{
	Diamond = 1,
	Competition = 2
}
