/// <summary>
/// What a price is paid in; the number indexes the cost icon arrays.
/// </summary>
public enum CostType
{
	Gold,
	Diamond,
	Lottery,
	Yuan,
	MonthCard,
	None
}
