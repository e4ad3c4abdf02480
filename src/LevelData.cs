using System;
using UnityEngine;
using XLocalization;

/// <summary>
/// 关卡AI数据
/// </summary>
[Serializable]
public class LevelAIInfo
{
	public int aiLevel;
	public MotorType motorType;
	public WeaponType weaponType;
}

/// <summary>
/// 关卡任务
/// </summary>
[Serializable]
public class LevelTask
{
	public TaskType type;
	public int exeCount;
}

/// <summary>
/// One race: its inspector data (name, map, type, laps, players, AI, tasks), the values the race
/// keeps while it runs (Current*) and its result (Over* and the counters).
/// </summary>
public class LevelData : MonoBehaviour
{
	public int seasonIndex;
	public int levelIndex;
	public StringHelper levelName;
	public LevelType levelType;
	public string levelMap;
	public string levelScene;
	public int lapCount = 3;
	public bool isReverse;
	public int spawnIndex;
	public bool isNeedUpdate;
	/// <summary>The players of the race, by difficulty.</summary>
	public int[] playerCount = new int[] { 8, 8, 8 };
	public LevelAIInfo[] aiInfos;
	public LevelTask[] tasks;
	/// <summary>The seconds between two knockouts.</summary>
	public float knockoutTime = 20f;
	public float recordTime;
	public int rewardGold = 100;

	[HideInInspector] public int CountDownTime;
	[HideInInspector] public int CurrentLap;
	[HideInInspector] public int CurrentRank;
	[HideInInspector] public int CurrentPlayerCount;
	[HideInInspector] public float CurrentTime;
	[HideInInspector] public float CurrentCountDownTime;
	[HideInInspector] public float CurrentNitrogenCount;
	[HideInInspector] public int CurrentSpeed;
	[HideInInspector] public bool isPrewarm;
	[HideInInspector] public bool isResetGame;
	[HideInInspector] public bool isWrongWay;

	[HideInInspector] public float OverTime;
	[HideInInspector] public int OverRank;
	[HideInInspector] public int playerRank;
	[HideInInspector] public bool isFail;
	[HideInInspector] public int GetCoinCount;
	[HideInInspector] public int RollerCount;
	[HideInInspector] public int SpiralCount;
	[HideInInspector] public int KnockedCount;
	[HideInInspector] public int DamageCount;

	public bool isLock
	{
		get { return GameData.seasonDatas[seasonIndex].levelDatas[levelIndex].isLock; }
	}
}
