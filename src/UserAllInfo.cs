using System;

/// <summary>
/// 设置数据
/// </summary>
public class SettingData
{
	public bool hasBuyFirstSpree;
}

/// <summary>
/// The mission counters, named as the MissionDataCollector statics and their prefs keys.
/// </summary>
public class MissionCountData
{
	public int coinGetCount;
	public int passLevelCount;
	public int knockedCount;
	public int buyPropCount;
	public int rollerCount;
	public int spiralCount;
	public int updateMotorCount;
	public int dailyCoinGetCount;
	public int dailyPassLevelCount;
	public int dailyKnockedCount;
	public int dailyBuyPropCount;
	public int dailyRollerCount;
	public int dailySpiralCount;
}

/// <summary>
/// The player's account, device and login data, and the copy of the save data that is sent to
/// the server.
/// </summary>
public class UserAllInfo
{
	public static UserAllInfo allInfo = new UserAllInfo();

	public string username = string.Empty;
	public string account = string.Empty;
	public string password = string.Empty;
	public string loginTime = string.Empty;
	public string nickname = string.Empty;
	public int iconID;
	public int exe;

	public int channelId;
	public int versionId;
	public int cityId;
	public int provinceId;
	public int networkId;

	public int gold;
	public int diamond;
	public PropSaveData[] propDatas;
	public WeaponSaveData[] weaponDatas;
	public MotorSaveData[] motorDatas;
	public SeasonSaveData[] seasonDatas;
	public MissionCountData missionCount = new MissionCountData();
	public SettingData settingDatas = new SettingData();

	public PayWay payWay = PayWay.OTHER;
	public bool isMonthAvailable = true;

	public long lastGoldLotteryTime;
	public long lastDiamondLotteryTime;

	/// <summary>Today's date on the server, as year, week of the year and day of the week.</summary>
	public int loginYear;
	public int loginWeekOfYear;
	public int loginDayOfWeek;
	public int loginCount;
	/// <summary>The date of the last daily reward claimed.</summary>
	public int getrwdyear;
	public int getrwdweek;
	public int getrwdday;

	public UserAllInfo()
	{
		propDatas = GameData.NewProps();
		weaponDatas = GameData.NewWeapons();
		motorDatas = GameData.NewMotors();
		seasonDatas = GameData.NewSeasons();
	}

	/// <summary>
	/// Whether the pay choice stays locked: until the first level of season index 1 opens, as the
	/// store hides the pay toggles until then.
	/// </summary>
	public bool UnlockSession()
	{
		return seasonDatas[1].levelDatas[0].isLock;
	}
}
