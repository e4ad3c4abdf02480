using UnityEngine;
using XLocalization;

/// <summary>
/// One season of levels: its name, its levels (LevelData children) and its price; its lock
/// follows GameData.seasonDatas.
/// </summary>
public class SeasonData : MonoBehaviour
{
	public int seasonIndex;
	public StringHelper seasonName;
	public CostInfo unLockCost;
	public LevelData[] levels;
	public bool isLock;

	void Awake()
	{
		levels = GetComponentsInChildren<LevelData>(true);
		Update();
	}

	void Update()
	{
		isLock = GameData.seasonDatas[seasonIndex].isLock;
	}
}
