/// <summary>
/// The places where a bundle shows itself; the number is the server's 1-based show point.
/// </summary>
public enum SpreePointIndex
{
	Login = 1,
	DiscountCoin = 2,
	CompetitionEnd = 3
}
