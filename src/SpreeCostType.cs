/// <summary>
/// How a bundle is paid for; the server's "type".
/// </summary>
public enum SpreeCostType
{
	FirstSpree,
	DiamondBuy,
	RMBBuy,
	MonthSpree,
	FreeSpree,
	Honer
}
