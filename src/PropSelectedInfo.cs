/*
 * Holds the prop effects for one run as flags and values. InitSeletedProps clears them all and
 * then applies GameData.randomProp through InitRandonProp; in the guide scene it stops after the
 * clear. It then spends one owned count for each supported prop type that has stock, and saves
 * each stocked count. AddPropsCount changes an owned count through Interface.PropCountChange. The
 * static instance becomes available only after Init has been called.
 */
using UnityEngine;

public class PropSelectedInfo : MonoBehaviour
{
	public PropData[] propDatas;
	public WeaponSelectController weaponController;

	[HideInInspector] public bool isStartSprint = false;
	[HideInInspector] public float startSprintTime;
	[HideInInspector] public bool isReserve = false;
	[HideInInspector] public bool isShield = false;
	[HideInInspector] public bool isRevivalSprint = false;
	[HideInInspector] public float revivalSprintTime;
	[HideInInspector] public bool isPerformance = false;
	[HideInInspector] public float performanceValue;

	[HideInInspector] public bool isCoin = false;
	[HideInInspector] public float coinValue;
	[HideInInspector] public bool isNitrogen = false;
	[HideInInspector] public float nitrogenValue;
	[HideInInspector] public bool isAutoNitrogen = false;

	public static PropSelectedInfo instance;

	public void Init()
	{
		instance = this;
	}

	#region Public Methods

	/// <summary>
	/// Each configured entry of the matching type sends the stored count plus count as its new
	/// total. The callback receives true once per matching entry, whatever ondone holds.
	/// </summary>
	public void AddPropsCount(PropType type, int count, bool isTask, System.Action<bool> action = null)
	{
		for (int i = 0; i < propDatas.Length; i++)
		{
			if (propDatas[i].propInfo.type == type)
			{
				Interface.PropCountChange(propDatas[i].propIndex,
				                          GameData.propDatas[propDatas[i].propIndex].propCount + count,
				                          (ondone) =>
				                          {
					if(action != null)
					{
						action(true);
					}
				});
			}
		}
	}

	/// <summary>
	/// Every flag is reset first so a previous run's props never carry into this one. In the guide
	/// scene all stay off.
	/// </summary>
	public void InitSeletedProps()
	{
		isStartSprint = false;
		startSprintTime = 0;
		isReserve = false;
		isShield = false;
		isRevivalSprint = false;
		revivalSprintTime = 0;
		isPerformance = false;
		performanceValue = 0;

		isCoin = false;
		coinValue = 0;
		isNitrogen = false;
		nitrogenValue = 0;
		isAutoNitrogen = false;
		
		if(GameData.isInGuideScene)
		{
			return;
		}
		
		// The random prop is applied before owned props. If it already set StartSprint,
		// Performance or RevivalSprint, the !flag checks below keep the owned stock of that type
		// from being spent. For example, a random StartSprint of 3 leaves the owned StartSprint
		// count unchanged.
		InitRandonProp();

		for (int i = 0; i < propDatas.Length; i++)
		{
			// Entries with no stock are skipped entirely, including the save at the end of the
			// loop.
			if (GameData.propDatas[propDatas[i].propIndex].propCount < 1)
			{
				continue;
			}
			
			// The flag checks mean each type is spent at most once per run, even when several
			// entries share a type. Coin and Nitrogen come only from the random prop.
			switch (propDatas[i].propInfo.type)
			{
				case PropType.StartSprint:
				if (!isStartSprint)
				{
					isStartSprint = true;
					startSprintTime = propDatas[i].propInfo.value;
					GameData.propDatas[propDatas[i].propIndex].propCount -= 1;
					TalkingDataAnalytics.ItemUse(propDatas[i].propInfo.type);
					MissionDataCollector.CollectBuyProp(1);
				}
				break;
				case PropType.Reserve:
				if (!isReserve)
				{
					isReserve = true;
					GameData.propDatas[propDatas[i].propIndex].propCount -= 1;
					TalkingDataAnalytics.ItemUse(propDatas[i].propInfo.type);
					MissionDataCollector.CollectBuyProp(1);
				}
				break;
				case PropType.Shield:
				if (!isShield)
				{
					isShield = true;
					GameData.propDatas[propDatas[i].propIndex].propCount -= 1;
					TalkingDataAnalytics.ItemUse(propDatas[i].propInfo.type);
					MissionDataCollector.CollectBuyProp(1);
				}
				break;				
				case PropType.RevivalSprint:
				if (!isRevivalSprint)
				{
					isRevivalSprint = true;
					revivalSprintTime = propDatas[i].propInfo.value;
					GameData.propDatas[propDatas[i].propIndex].propCount -= 1;
					TalkingDataAnalytics.ItemUse(propDatas[i].propInfo.type);
					MissionDataCollector.CollectBuyProp(1);
				}
				break;				
				case PropType.Performance:
				if (!isPerformance)
				{
					isPerformance = true;
					performanceValue = propDatas[i].propInfo.value;
					GameData.propDatas[propDatas[i].propIndex].propCount -= 1;
					TalkingDataAnalytics.ItemUse(propDatas[i].propInfo.type);
					MissionDataCollector.CollectBuyProp(1);
				}
				break;				
				default:
				break;
			}
			// The count is saved under "Prop<index>Count" for every stocked entry, even when
			// nothing was spent for it.
			CommonUtil.SetDataInt("Prop" + propDatas[i].propIndex + "Count", GameData.propDatas[propDatas[i].propIndex].propCount, true);
		}
	}
	
	#endregion

	#region Private Methods
	
	/// <summary>
	/// Applies the pending random prop once. Afterwards the stored index is set to -1, both in
	/// GameData and in saved data, so it is not offered again. GameData.randomProp itself is left
	/// as it is here.
	/// </summary>
	private void InitRandonProp()
	{
		if (GameData.randomProp == null)
		{
			return;
		}
		
		switch (GameData.randomProp.type)
		{
			case PropType.Coin:
			isCoin = true;
			coinValue = GameData.randomProp.value;
			break;				
			case PropType.StartSprint:
			isStartSprint = true;
			startSprintTime = GameData.randomProp.value;
			break;				
			case PropType.Nitrogen:
			isNitrogen = true;
			nitrogenValue = GameData.randomProp.value;
			break;				
			case PropType.Performance:
			isPerformance = true;
			performanceValue = GameData.randomProp.value;
			break;				
			case PropType.RevivalSprint:
			isRevivalSprint = true;
			revivalSprintTime = GameData.randomProp.value;
			break;				
			case PropType.Weapon:
			// For Weapon, the value is cast to int and used as an index into
			// weaponController.weapons.
			GameData.selectedWeapon = weaponController.weapons[(int)GameData.randomProp.value];
			break;				
			default:
			break;
		}
		
		GameData.randomPropIndex = -1;
		CommonUtil.SetDataInt("RandomPropIndex", -1, true);
	}
	
	#endregion
}
