/*
 * Refreshes every mission's shown progress. For each regular mission it clamps the saved tier to
 * the tiers the mission defines, reads the matching MissionDataCollector counter and marks an
 * Undone tier Done once the counter reaches its total; daily missions always sit on tier 0 and use
 * the daily counters. It runs on enable and whenever another script calls UpdateAllMissions, and
 * DoneCount then counts the Done tiers. GameData must already be loaded, since tiers and states
 * come from GameData.missionDatas and dailyMissionDatas.
 */
using UnityEngine;

/// <summary>
/// Brings every mission up to date: its tier and state from the saved data, and its progress from
/// MissionDataCollector's counters, all time or today's.
/// </summary>
public class AllMissionsController : MonoBehaviour
{
	/// <summary>
	/// Set in Awake; PlayExeMessage reaches the controller through it to refresh missions after a
	/// race.
	/// </summary>
	public static AllMissionsController instance;

	/// <summary>
	/// Each entry finds its saved data through its own missionIndex, not its position in this
	/// array.
	/// </summary>
	public MissionData[] missions;
	public DailyMissions dailyMissions;

	void Awake()
	{
		instance = this;
	}

	void OnEnable()
	{
		UpdateAllMissions();
	}

	public void UpdateAllMissions()
	{
		foreach (MissionData mission in missions)
		{
			// A saved tier past the last defined one is clamped: tier 5 with three tiers defined
			// gives tier 2, so the missinInfo index below stays in range.
			mission.missionLevel = Mathf.Min(GameData.missionDatas[mission.missionIndex].missionLevel, mission.missinInfo.Length - 1);
			UpdateMission(mission, GameData.missionDatas[mission.missionIndex].state);
		}
		for (int i = 0; i < dailyMissions.missions.Length; i++)
		{
			// Mission i here is paired with GameData.dailyMissionDatas[i] by position, so both
			// arrays must hold the same missions in the same order.
			dailyMissions.missions[i].missionLevel = 0;
			UpdateMission(dailyMissions.missions[i], GameData.dailyMissionDatas[i].missionData.state);
		}
	}

	private static void UpdateMission(MissionData mission, MissionState state)
	{
		MissionInfo info = mission.missinInfo[mission.missionLevel];
		mission.exeCount = Count(info.type, mission.type == MissionType.Daily);
		// Only an Undone tier can turn Done here; any other saved state is kept. E.g. a counter of
		// 40 against a total of 30 with state Undone gives Done.
		info.state = state == MissionState.Undone && mission.exeCount >= info.totalCount ? MissionState.Done : state;
	}

	/// <summary>
	/// Picks the daily or the all-time counter for the tier's type; any type not listed reads
	/// updateMotorCount, for daily and regular missions alike.
	/// </summary>
	private static int Count(MissionInfoType type, bool isDaily)
	{
		switch (type)
		{
			case MissionInfoType.GetCoin: return isDaily ? MissionDataCollector.dailyCoinGetCount : MissionDataCollector.coinGetCount;
			case MissionInfoType.PassLevel: return isDaily ? MissionDataCollector.dailyPassLevelCount : MissionDataCollector.passLevelCount;
			case MissionInfoType.Knocked: return isDaily ? MissionDataCollector.dailyKnockedCount : MissionDataCollector.knockedCount;
			case MissionInfoType.BuyProp: return isDaily ? MissionDataCollector.dailyBuyPropCount : MissionDataCollector.buyPropCount;
			case MissionInfoType.Roller: return isDaily ? MissionDataCollector.dailyRollerCount : MissionDataCollector.rollerCount;
			case MissionInfoType.Spiral: return isDaily ? MissionDataCollector.dailySpiralCount : MissionDataCollector.spiralCount;
			default: return MissionDataCollector.updateMotorCount;
		}
	}

	/// <summary>
	/// The missions whose reward waits to be claimed.
	/// </summary>
	public int DoneCount()
	{
		int count = 0;
		foreach (MissionData mission in missions)
		{
			count += mission.missinInfo[mission.missionLevel].state == MissionState.Done ? 1 : 0;
		}
		foreach (MissionData mission in dailyMissions.missions)
		{
			// Daily missions are always read at tier 0, the tier UpdateAllMissions gives them.
			count += mission.missinInfo[0].state == MissionState.Done ? 1 : 0;
		}
		return count;
	}

	/// <summary>
	/// A new day: today's missions start again.
	/// </summary>
	public void ResetDailyMissions()
	{
		for (int i = 0; i < GameData.dailyMissionDatas.Length; i++)
		{
			// Each state is reset both in memory and under the prefs key Load reads, so a later
			// Load also sees Undone; the shown tiers keep their old state until UpdateAllMissions
			// runs again.
			GameData.dailyMissionDatas[i].missionData.state = MissionState.Undone;
			CommonUtil.SetDataInt("DailyMission" + i + "State", (int)MissionState.Undone);
		}
	}
}
