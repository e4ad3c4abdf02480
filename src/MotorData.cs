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
	/// Raises every part to its top grade and saves it; the caller has paid.
	/// </summary>
	public void updateAllUnits()
	{
		for (int i = 0; i < motorUnits.Length; i++)
		{
			int top = motorUnits[i].unitGradeInfos.Length - 1;
			motorUnits[i].unitGrade = top;
			GameData.motorDatas[motorIndex].motorUnits[i].unitGrade = top;
			UserAllInfo.allInfo.motorDatas[motorIndex].motorUnits[i].unitGrade = top;
			CommonUtil.SetDataInt("Motor" + motorIndex + "Unit" + i + "Grade", top);
		}
	}
}
