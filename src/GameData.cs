/*
 * Defines the save-data shapes and the static GameData store that the screens and the race read
 * and write. The static constructor runs Reset, which builds fresh arrays sized by the count
 * constants with the default locks: only the first motor, season and level open, and only weapon 0
 * forever. Load then overwrites those values, and their mirror in UserAllInfo.allInfo, from the
 * prefs through CommonUtil, with keys built from indices such as "Motor" + i + "Lock". Clear runs
 * Reset again and replaces UserAllInfo.allInfo, so Load must follow before the save data is
 * trusted again.
 */
using UnityEngine;
using UI;

/// <summary>
/// 电机存储数据
/// </summary>
public class MotorSaveData
{
	/// <summary>
	/// A new MotorSaveData starts locked; NewMotors and Load open only motor 0.
	/// </summary>
	public bool isLock = true;
	public bool isHired;
	public int hiredTimes;
	/// <summary>
	/// Filled with MotorUnitCount entries by NewMotors; left null when a MotorSaveData is built any
	/// other way.
	/// </summary>
	public MotorUnitSaveData[] motorUnits;
}

/// <summary>
/// 部件等级存储数据
/// </summary>
public class MotorUnitSaveData
{
	public int unitGrade;
}

/// <summary>
/// 武器存储数据
/// </summary>
public class WeaponSaveData
{
	public int weaponCount;
	/// <summary>
	/// A forever weapon is never used up by PlayExeMessage.UseWeapon; only weapon 0 is forever, set
	/// in NewWeapons and again in Load, never read from prefs.
	/// </summary>
	public bool isForever;
}

/// <summary>
/// 赛季存储数据
/// </summary>
public class SeasonSaveData
{
	public bool isLock = true;
	public LevelSaveData[] levelDatas;
}

/// <summary>
/// 关卡存储数据
/// </summary>
public class LevelSaveData
{
	public bool isLock = true;
	/// <summary>
	/// Stars earned on the level: GrantLevelReward stores 4 minus a winning rank of 1 to 3, so 1 to
	/// 3 stars, and 0 until the level is passed.
	/// </summary>
	public int starCount;
}

/// <summary>
/// 任务存储数据
/// </summary>
public class MissionSaveData
{
	/// <summary>
	/// Index of the mission's current tier; AllMissionsController clamps it to the tiers the
	/// mission defines.
	/// </summary>
	public int missionLevel;
	public MissionState state;
}

/// <summary>
/// 每日任务存储数据
/// </summary>
public class DailyMissionSaveData
{
	/// <summary>
	/// Created with the holder so Load can set its state without a null check.
	/// </summary>
	public MissionSaveData missionData = new MissionSaveData();
}

/// <summary>
/// The game's state for this run: balances and the save data loaded from the encrypted prefs, what
/// the player selected, and the flags the screens share. Clear() resets it before the scene is
/// loaded again.
/// </summary>
public static class GameData
{
	/// <summary>
	/// These counts size every array Reset builds and bound every loop in Load; prefs keys with
	/// larger indices are never read.
	/// </summary>
	public const int MotorCount = 15;
	public const int MotorUnitCount = 4;
	public const int PropCount = 8;
	public const int WeaponCount = 4;
	public const int SeasonCount = 3;
	public const int LevelCount = 6;
	public const int MissionCount = 7;
	public const int DailyMissionCount = 6;

	public static Color GrayedColor = new Color(0.5f, 0.5f, 0.5f);

	public static int goldCount;
	public static int diamondCount;
	/// <summary>
	/// Sum of starCount over every level of every season, rebuilt by Load and raised by
	/// PlayExeMessage.GrantLevelReward when a level earns more stars.
	/// </summary>
	public static int allStarCount;
	public static bool hasRechargeDiamond;
	public static bool hasBuyFirstSpree;

	public static PropSaveData[] propDatas;
	public static WeaponSaveData[] weaponDatas;
	public static MotorSaveData[] motorDatas;
	public static SeasonSaveData[] seasonDatas;
	public static MissionSaveData[] missionDatas;
	public static DailyMissionSaveData[] dailyMissionDatas;

	/// <summary>
	/// The selections are set by the screens and the race; Reset clears them all to null.
	/// </summary>
	public static LevelData selectedLevel;
	public static MotorData selectedMotor;
	public static WeaponData selectedWeapon;
	public static PropSelectedInfo selectedProp;
	public static CompetitionDatas selectedComp;
	public static PropInfo randomProp;
	/// <summary>
	/// -1 means that no random prop is chosen.
	/// </summary>
	public static int randomPropIndex = -1;
	public static int weaponShowIndex;
	public static int nowCompetitionRewardArrayPos;
	public static MuityplayerInfo[] MuityplayerInfos;

	public static bool isAutoLogin;
	public static bool isShowDialog;
	public static bool isStartToPlay;
	public static bool isShowMenuGuide;
	public static bool isNeedUpdateGuide;
	public static bool isInGuideScene;
	public static bool isFromMotorView;
	public static bool isTryToBuyMotor;
	public static bool isPlayAnimation;
	public static bool isMusicPaused;
	public static bool isEffectPaused;
	public static bool isUpdateTipSee;
	public static bool IsNeedPost;
	public static bool useMissileEnable;

	public static bool isAutoAttack;
	public static bool isButtonMode;
	public static bool isTurnLeft;
	public static bool isTurnRight;
	public static bool isWarning;
	public static int clickModeButtonTimes;
	public static float useShieldCDTime;

	/// <summary>
	/// Runs on the first use of GameData, so the arrays exist before Load or any screen indexes
	/// into them.
	/// </summary>
	static GameData()
	{
		Reset();
	}

	/// <summary>
	/// Loads the balances and the save data from the encrypted prefs, into GameData and into
	/// UserAllInfo.allInfo.
	/// </summary>
	public static void Load()
	{
		UserAllInfo info = UserAllInfo.allInfo;
		// Each value goes both to GameData and to UserAllInfo.allInfo, whose arrays must already
		// have the same sizes. The second argument is the value for a missing key, e.g. 500 gold
		// and 20 diamonds for a new player, the same as Reset.
		info.gold = goldCount = CommonUtil.GetDataInt("GoldCount", 500);
		info.diamond = diamondCount = CommonUtil.GetDataInt("DiamondCount", 20);
		for (int i = 0; i < PropCount; i++)
		{
			info.propDatas[i].propCount = propDatas[i].propCount = CommonUtil.GetDataInt("Prop" + i + "Count", 0);
			info.propDatas[i].isFree = propDatas[i].isFree = CommonUtil.GetDataBool("Prop" + i + "Free", true);
		}
		for (int i = 0; i < WeaponCount; i++)
		{
			info.weaponDatas[i].weaponCount = weaponDatas[i].weaponCount = CommonUtil.GetDataInt("Weapon" + i + "Count", 0);
			// Not read from prefs: weapon 0 is forever on every load and the others never are.
			info.weaponDatas[i].isForever = weaponDatas[i].isForever = i == 0;
		}
		for (int i = 0; i < MotorCount; i++)
		{
			// With no saved value, only motor 0 is open (i != 0 means locked).
			info.motorDatas[i].isLock = motorDatas[i].isLock = CommonUtil.GetDataBool("Motor" + i + "Lock", i != 0);
			info.motorDatas[i].isHired = motorDatas[i].isHired = CommonUtil.GetDataBool("Motor" + i + "Hired", false);
			info.motorDatas[i].hiredTimes = motorDatas[i].hiredTimes = CommonUtil.GetDataInt("Motor" + i + "HiredTimes", 0);
			for (int j = 0; j < MotorUnitCount; j++)
			{
				info.motorDatas[i].motorUnits[j].unitGrade = motorDatas[i].motorUnits[j].unitGrade =
					CommonUtil.GetDataInt("Motor" + i + "Unit" + j + "Grade", 0);
			}
		}
		// Cleared before summing, so a second Load does not count the stars twice.
		allStarCount = 0;
		for (int i = 0; i < SeasonCount; i++)
		{
			info.seasonDatas[i].isLock = seasonDatas[i].isLock = CommonUtil.GetDataBool("Season" + i + "Lock", i != 0);
			for (int j = 0; j < LevelCount; j++)
			{
				info.seasonDatas[i].levelDatas[j].isLock = seasonDatas[i].levelDatas[j].isLock =
					CommonUtil.GetDataBool("Season" + i + "Level" + j + "Lock", i != 0 || j != 0);
				info.seasonDatas[i].levelDatas[j].starCount = seasonDatas[i].levelDatas[j].starCount =
					CommonUtil.GetDataInt("Season" + i + "Level" + j + "Star", 0);
				allStarCount += seasonDatas[i].levelDatas[j].starCount;
			}
		}
		for (int i = 0; i < MissionCount; i++)
		{
			// Mission data is loaded into GameData only, not into UserAllInfo.
			missionDatas[i].missionLevel = CommonUtil.GetDataInt("Mission" + i + "Level", 0);
			missionDatas[i].state = (MissionState)CommonUtil.GetDataInt("Mission" + i + "State", 0);
		}
		for (int i = 0; i < DailyMissionCount; i++)
		{
			// Only the daily missions' state is saved; their tier is always 0.
			dailyMissionDatas[i].missionData.state = (MissionState)CommonUtil.GetDataInt("DailyMission" + i + "State", 0);
		}
		info.lastGoldLotteryTime = CommonUtil.GetDataLong("LastGoldLotteryTime", 0);
		info.lastDiamondLotteryTime = CommonUtil.GetDataLong("LastDiamondLotteryTime", 0);
		hasRechargeDiamond = CommonUtil.GetDataBool("hasRechargeDiamond", false);
		info.settingDatas.hasBuyFirstSpree = hasBuyFirstSpree = CommonUtil.GetDataBool("hasBuyFirstSpree", false);
		isMusicPaused = CommonUtil.GetDataBool("isMusicPaused", false);
		isEffectPaused = CommonUtil.GetDataBool("isEffectPaused", false);
		isButtonMode = CommonUtil.GetDataBool("isButtonMode", false);
		isAutoAttack = CommonUtil.GetDataBool("isAutoAttack", false);
		// 没有存档的新玩家需要新手引导
		isNeedUpdateGuide = CommonUtil.GetDataBool("isNeedUpdateGuide", true);
		isUpdateTipSee = CommonUtil.GetDataBool("isUpdateTipSee", true);
		clickModeButtonTimes = CommonUtil.GetDataInt("clickModeButtonTimes", 0);
	}

	/// <summary>
	/// Back to the state of a new run, before the scene is loaded again.
	/// </summary>
	public static void Clear()
	{
		// Reset comes first and allInfo is replaced after it; a later Load fills both again.
		Reset();
		UserAllInfo.allInfo = new UserAllInfo();
	}

	private static void Reset()
	{
		goldCount = 500;
		diamondCount = 20;
		allStarCount = 0;
		hasRechargeDiamond = hasBuyFirstSpree = false;
		propDatas = NewProps();
		weaponDatas = NewWeapons();
		motorDatas = NewMotors();
		seasonDatas = NewSeasons();
		missionDatas = new MissionSaveData[MissionCount];
		for (int i = 0; i < MissionCount; i++) missionDatas[i] = new MissionSaveData();
		dailyMissionDatas = new DailyMissionSaveData[DailyMissionCount];
		for (int i = 0; i < DailyMissionCount; i++) dailyMissionDatas[i] = new DailyMissionSaveData();
		selectedLevel = null;
		selectedMotor = null;
		selectedWeapon = null;
		selectedProp = null;
		selectedComp = null;
		randomProp = null;
		randomPropIndex = -1;
		weaponShowIndex = 0;
		nowCompetitionRewardArrayPos = 0;
		MuityplayerInfos = null;
		// Every flag goes back to false, including the settings Load reads from prefs such as
		// isMusicPaused and isButtonMode, so they hold their saved values only after Load.
		isAutoLogin = isShowDialog = isStartToPlay = isShowMenuGuide = isNeedUpdateGuide = false;
		isInGuideScene = isFromMotorView = isTryToBuyMotor = isPlayAnimation = false;
		isMusicPaused = isEffectPaused = isUpdateTipSee = IsNeedPost = useMissileEnable = false;
		isAutoAttack = isButtonMode = isTurnLeft = isTurnRight = isWarning = false;
		clickModeButtonTimes = 0;
		useShieldCDTime = 0;
	}

	internal static PropSaveData[] NewProps()
	{
		// Each builder returns a new array with every element created, so callers can index any
		// slot without a null check.
		PropSaveData[] datas = new PropSaveData[PropCount];
		for (int i = 0; i < PropCount; i++) datas[i] = new PropSaveData();
		return datas;
	}

	internal static WeaponSaveData[] NewWeapons()
	{
		WeaponSaveData[] datas = new WeaponSaveData[WeaponCount];
		// Weapon 0 alone is forever.
		for (int i = 0; i < WeaponCount; i++) datas[i] = new WeaponSaveData { isForever = i == 0 };
		return datas;
	}

	internal static MotorSaveData[] NewMotors()
	{
		MotorSaveData[] datas = new MotorSaveData[MotorCount];
		for (int i = 0; i < MotorCount; i++)
		{
			// Only motor 0 starts open; every motor gets MotorUnitCount unit records at grade 0.
			datas[i] = new MotorSaveData { isLock = i != 0, motorUnits = new MotorUnitSaveData[MotorUnitCount] };
			for (int j = 0; j < MotorUnitCount; j++) datas[i].motorUnits[j] = new MotorUnitSaveData();
		}
		return datas;
	}

	internal static SeasonSaveData[] NewSeasons()
	{
		SeasonSaveData[] datas = new SeasonSaveData[SeasonCount];
		for (int i = 0; i < SeasonCount; i++)
		{
			datas[i] = new SeasonSaveData { isLock = i != 0, levelDatas = new LevelSaveData[LevelCount] };
			// i != 0 || j != 0 is false only for season 0, level 0, the one level open from the
			// start.
			for (int j = 0; j < LevelCount; j++) datas[i].levelDatas[j] = new LevelSaveData { isLock = i != 0 || j != 0 };
		}
		return datas;
	}
}
