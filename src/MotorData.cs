using System;
using UnityEngine;
using XLocalization;

/// <summary>
/// 部件等级数据
/// </summary>
[Serializable]
public class MotorUnitGradeInfo
{
	public float unitValue;
	public CostInfo buyCost;
}

/// <summary>
/// 摩托部件
/// </summary>
[Serializable]
public class MotorUnit
{
	public MotorUnitType type;
	public int unitGrade;
	public MotorUnitGradeInfo[] unitGradeInfos;
}

/// <summary>
/// One motor: its inspector data (name, grade, parts with their grades and costs, prices) and its
/// saved state, which it follows from GameData.motorDatas every frame.
/// </summary>
public class MotorData : MonoBehaviour
{
	public int motorIndex;
	public MotorType motorType;
	public StringHelper motorName;
	/// <summary>0-5: D, C, B, A, S, R.</summary>
	public int motorGrade;
	public MotorUnit[] motorUnits;

	public bool isLock;
	public bool isHired;

	public CostInfo unLockCost;
	public CostInfo hiredCost;
	public CostInfo allUpdateCost;
	public CostInfo handselCost;
	public CostInfo promoCost;

	void Awake()
	{
		Update();
	}

	/// <summary>
	/// Takes in the saved lock, hire and part grades.
	/// </summary>
	public void Update()
	{
		MotorSaveData saveData = GameData.motorDatas[motorIndex];
		isLock = saveData.isLock;
		isHired = saveData.isHired;
		for (int i = 0; i < motorUnits.Length; i++)
		{
			motorUnits[i].unitGrade = saveData.motorUnits[i].unitGrade;
		}
	}

	public bool isAllUpdate()
	{
		return remainUpdateCount() == 0;
	}

	/// <summary>
	/// 剩余可升级次数
	/// </summary>
	public int remainUpdateCount()
	{
		int count = 0;
		foreach (MotorUnit unit in motorUnits)
		{
			count += Mathf.Max(0, unit.unitGradeInfos.Length - 1 - unit.unitGrade);
		}
		return count;
	}

	/// <summary>
	/// Raises every part to its top grade for allUpdateCost: the price is taken from the balance,
	/// and the grades and the new balance are saved and sent, as a unit upgrade is.
	/// </summary>
	public void updateAllUnits()
	{
		int gold = CommonUtil.GetDataInt("GoldCount", 500), diamond = CommonUtil.GetDataInt("DiamondCount", 20);
		if (allUpdateCost.type == CostType.Gold) gold -= allUpdateCost.Value;
		if (allUpdateCost.type == CostType.Diamond) diamond -= allUpdateCost.Value;
		for (int i = 0; i < motorUnits.Length; i++)
		{
			motorUnits[i].unitGrade = motorUnits[i].unitGradeInfos.Length - 1;
			Interface.MotorUnitLevelUp(motorIndex, i, motorUnits[i].unitGrade, gold, diamond, null);
		}
	}
}
