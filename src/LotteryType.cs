/// <summary>
/// The two lotteries.
/// </summary>
public enum LotteryType
{
	GoldLottery,
	DiamondLottery
}
