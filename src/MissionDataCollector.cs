/*
 * Keeps the mission progress counters in static fields. Each change is copied into
 * UserAllInfo.allInfo.missionCount and saved with CommonUtil.SetDataInt under a matching string
 * key. LoadCollectorData has to run before any Collect call: the statics start at 0, so an earlier
 * Collect would overwrite the stored total with just its own increment. The six daily counters are
 * zeroed, in memory and in storage, when RewardDate reports isTodayReward; otherwise they are
 * reloaded from storage like the lifetime totals. UpdateMotor is the only counter with no daily
 * counterpart.
 */
using UnityEngine;

public class MissionDataCollector
{
    /// <summary>
    /// Every counter is static, so all callers share one value, and each one mirrors both a field
    /// of the same name in missionCount and a saved key.
    /// </summary>
    public static int passLevelCount;
    public static int dailyPassLevelCount;
    public static int updateMotorCount;
    public static int coinGetCount;
    public static int dailyCoinGetCount;
    public static int rollerCount;
    public static int dailyRollerCount;
    public static int spiralCount;
    public static int dailySpiralCount;
    public static int knockedCount;
    public static int dailyKnockedCount;
    public static int buyPropCount;
    public static int dailyBuyPropCount;

    public static void LoadCollectorData()
    {
        // When this is true, the daily counters are reset and zeros are written over their saved
        // keys. The lifetime totals below are reloaded from storage in both branches.
        if (RewardDate.sharedInstance().isTodayReward())
        {
            // The chained assignment sets the static first and then copies the same value into the
            // shared missionCount record.
            UserAllInfo.allInfo.missionCount.dailyCoinGetCount = dailyCoinGetCount = 0;
            UserAllInfo.allInfo.missionCount.dailyRollerCount = dailyRollerCount = 0;
            UserAllInfo.allInfo.missionCount.dailySpiralCount = dailySpiralCount = 0;
            UserAllInfo.allInfo.missionCount.dailyKnockedCount = dailyKnockedCount = 0;
            UserAllInfo.allInfo.missionCount.dailyBuyPropCount = dailyBuyPropCount = 0;
            UserAllInfo.allInfo.missionCount.dailyPassLevelCount = dailyPassLevelCount = 0;
            CommonUtil.SetDataInt("DailyCoinGetCount", dailyCoinGetCount, true);
            CommonUtil.SetDataInt("DailyRollerCount", dailyRollerCount, true);
            CommonUtil.SetDataInt("DailySpiralCount", dailySpiralCount, true);
            CommonUtil.SetDataInt("DailyKnockedCount", dailyKnockedCount, true);
            CommonUtil.SetDataInt("DailyBuyPropCount", dailyBuyPropCount, true);
            CommonUtil.SetDataInt("DailyPassLevelCount", dailyPassLevelCount, true);
        }
        else
        {
            // A missing key loads as 0, so a first run starts every daily counter at zero.
            UserAllInfo.allInfo.missionCount.dailyCoinGetCount = dailyCoinGetCount = CommonUtil.GetDataInt("DailyCoinGetCount", 0);
            UserAllInfo.allInfo.missionCount.dailyRollerCount = dailyRollerCount = CommonUtil.GetDataInt("DailyRollerCount", 0);
            UserAllInfo.allInfo.missionCount.dailySpiralCount = dailySpiralCount = CommonUtil.GetDataInt("DailySpiralCount", 0);
            UserAllInfo.allInfo.missionCount.dailyKnockedCount = dailyKnockedCount = CommonUtil.GetDataInt("DailyKnockedCount", 0);
            UserAllInfo.allInfo.missionCount.dailyBuyPropCount = dailyBuyPropCount = CommonUtil.GetDataInt("DailyBuyPropCount", 0);
            UserAllInfo.allInfo.missionCount.dailyPassLevelCount = dailyPassLevelCount = CommonUtil.GetDataInt("DailyPassLevelCount", 0);
        }
        UserAllInfo.allInfo.missionCount.passLevelCount = passLevelCount = CommonUtil.GetDataInt("PassLevelCount", 0);
        UserAllInfo.allInfo.missionCount.updateMotorCount = updateMotorCount = CommonUtil.GetDataInt("UpdateMotorCount", 0);
        UserAllInfo.allInfo.missionCount.coinGetCount = coinGetCount = CommonUtil.GetDataInt("CoinGetCount", 0);
        UserAllInfo.allInfo.missionCount.rollerCount = rollerCount = CommonUtil.GetDataInt("RollerCount", 0);
        UserAllInfo.allInfo.missionCount.spiralCount = spiralCount = CommonUtil.GetDataInt("SpiralCount", 0);
        UserAllInfo.allInfo.missionCount.knockedCount = knockedCount = CommonUtil.GetDataInt("KnockedCount", 0);
        UserAllInfo.allInfo.missionCount.buyPropCount = buyPropCount = CommonUtil.GetDataInt("BuyPropCount", 0);
    }

    /// <summary>
    /// Only the lifetime total changes here; CollectDailyPassLevel is a separate call. For example,
    /// a stored 4 followed by CollectPassLevel(2) gives 6, which is written to PassLevelCount.
    /// </summary>
    public static void CollectPassLevel(int count)
    {
        passLevelCount += count;
        UserAllInfo.allInfo.missionCount.passLevelCount = passLevelCount;
        CommonUtil.SetDataInt("PassLevelCount", passLevelCount, true);
    }

    /// <summary>
    /// The daily pass-level count is kept apart from the lifetime total, so a caller that wants
    /// both must call both methods.
    /// </summary>
    public static void CollectDailyPassLevel(int count)
    {
        dailyPassLevelCount += count;
        UserAllInfo.allInfo.missionCount.dailyPassLevelCount = dailyPassLevelCount;
        CommonUtil.SetDataInt("DailyPassLevelCount", dailyPassLevelCount, true);
    }

    /// <summary>
    /// Has no daily counterpart, so only UpdateMotorCount is saved.
    /// </summary>
    public static void CollectUpdateMotor(int count)
    {
        updateMotorCount += count;
        UserAllInfo.allInfo.missionCount.updateMotorCount = updateMotorCount;
        CommonUtil.SetDataInt("UpdateMotorCount", updateMotorCount, true);
    }

    /// <summary>
    /// The same amount is added to the total and to the daily count. With a total of 100 and a
    /// daily count of 10, CollectCoinGet(5) saves 105 and 15.
    /// </summary>
    public static void CollectCoinGet(int count)
    {
        coinGetCount += count;
        UserAllInfo.allInfo.missionCount.coinGetCount = coinGetCount;
        CommonUtil.SetDataInt("CoinGetCount", coinGetCount, true);
        dailyCoinGetCount += count;
        UserAllInfo.allInfo.missionCount.dailyCoinGetCount = dailyCoinGetCount;
        CommonUtil.SetDataInt("DailyCoinGetCount", dailyCoinGetCount, true);
    }

    /// <summary>
    /// Follows the same pattern as CollectCoinGet: the total and the daily count each grow by
    /// count, and both are saved.
    /// </summary>
    public static void CollectRoller(int count)
    {
        rollerCount += count;
        UserAllInfo.allInfo.missionCount.rollerCount = rollerCount;
        CommonUtil.SetDataInt("RollerCount", rollerCount, true);
        dailyRollerCount += count;
        UserAllInfo.allInfo.missionCount.dailyRollerCount = dailyRollerCount;
        CommonUtil.SetDataInt("DailyRollerCount", dailyRollerCount, true);
    }

    public static void CollectSpiral(int count)
    {
        spiralCount += count;
        UserAllInfo.allInfo.missionCount.spiralCount = spiralCount;
        CommonUtil.SetDataInt("SpiralCount", spiralCount, true);
        dailySpiralCount += count;
        UserAllInfo.allInfo.missionCount.dailySpiralCount = dailySpiralCount;
        CommonUtil.SetDataInt("DailySpiralCount", dailySpiralCount, true);
    }

    /// <summary>
    /// The total and the daily count are updated and saved in that order. A negative count would
    /// lower both.
    /// </summary>
    public static void CollectKnocked(int count)
    {
        knockedCount += count;
        UserAllInfo.allInfo.missionCount.knockedCount = knockedCount;
        CommonUtil.SetDataInt("KnockedCount", knockedCount, true);
        dailyKnockedCount += count;
        UserAllInfo.allInfo.missionCount.dailyKnockedCount = dailyKnockedCount;
        CommonUtil.SetDataInt("DailyKnockedCount", dailyKnockedCount, true);
    }

    /// <summary>
    /// Updates both the total and the daily purchase count under the BuyPropCount and
    /// DailyBuyPropCount keys.
    /// </summary>
    public static void CollectBuyProp(int count)
    {
        buyPropCount += count;
        UserAllInfo.allInfo.missionCount.buyPropCount = buyPropCount;
        CommonUtil.SetDataInt("BuyPropCount", buyPropCount, true);
        dailyBuyPropCount += count;
        UserAllInfo.allInfo.missionCount.dailyBuyPropCount = dailyBuyPropCount;
        CommonUtil.SetDataInt("DailyBuyPropCount", dailyBuyPropCount, true);
    }
}
