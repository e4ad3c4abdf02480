using System;

/// <summary>
/// 抽奖等级数据: how many of the award one draw gives, and its weight.
/// </summary>
[Serializable]
public class LotteryLevelData
{
	public int probabilities;
	public int lotteryLevelCount;
}

/// <summary>
/// 抽奖摩托数据: the weight of one motor, by motor index.
/// </summary>
[Serializable]
public class MotorLotteryData
{
	public int probabilities;
}

/// <summary>
/// One award of a lottery and its weight.
/// </summary>
[Serializable]
public class LotteryData
{
	public LotteryAwardType type;
	public int probabilities;
	public MotorLotteryData[] motorLotteryData;
	public LotteryLevelData[] lotteryLevelData;
}
