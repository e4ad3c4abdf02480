using System;
using UnityEngine;
using XLocalization;

/// <summary>
/// 任务奖励
/// </summary>
[Serializable]
public class MissionReward
{
	public MissionRewardType type;
	public int rewardCount;
}

/// <summary>
/// One tier of a mission: what it counts, how many, its reward and its state.
/// </summary>
[Serializable]
public class MissionInfo
{
	public MissionInfoType type;
	public int totalCount;
	public MissionReward reward;
	public MissionState state;
}

/// <summary>
/// One mission with its tiers; its level, state and progress are set by AllMissionsController
/// from the saved data and MissionDataCollector's counters.
/// </summary>
public class MissionData : MonoBehaviour
{
	public int missionIndex;
	public StringHelper missionName;
	public MissionType type;
	public MissionInfo[] missinInfo;
	[HideInInspector] public int missionLevel;
	[HideInInspector] public int exeCount;
}
