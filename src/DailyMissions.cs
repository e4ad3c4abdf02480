using UnityEngine;

/// <summary>
/// Today's missions: its MissionData children, by index.
/// </summary>
public class DailyMissions : MonoBehaviour
{
	public MissionData[] missions;

	void Awake()
	{
		missions = GetComponentsInChildren<MissionData>(true);
	}

	public MissionData GetMissionData(int index)
	{
		return missions[index];
	}
}
