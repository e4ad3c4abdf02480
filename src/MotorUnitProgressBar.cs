/*
 * Moves two sliders toward the stat value of one motor unit type on the currently selected motor.
 * Each frame, UpdateCurrentMotor first finds the unit again if the selection has changed.
 * currentBar then eases toward the unit's current grade, or toward the last grade when the grade
 * index is past the table. updateBar is shown only on the motor upgrade menu while a next grade
 * exists, and eases toward that next grade. Values are scaled by type: Tire uses (v-30)/20, Engine
 * v/190, Nitrogen v/30 and every other type v/1000.
 */
using UnityEngine;

public class MotorUnitProgressBar : MonoBehaviour
{
	public MotorUnitType type;
	public UISlider currentBar;
	public UISlider updateBar;

	private MotorData motorData;
	private MotorUnit motorUnit;

	#region Mono Behaviour Methods
	
	/// <summary>
	/// Runs one frame step at once, so motorUnit is found and both bars start moving on the first
	/// frame.
	/// </summary>
	void Start()
	{		
		Update();
	}

	void Update()
	{
		UpdateCurrentMotor();

		if (motorUnit.unitGrade < motorUnit.unitGradeInfos.Length &&
		    currentBar.value != motorUnit.unitGradeInfos[motorUnit.unitGrade].unitValue)
		{
			if (type == MotorUnitType.Tire)
			{
				// Lerp with 0.13 covers 13% of the remaining gap each frame. For a target of 0.5
				// starting from 0, the bar reads 0.065 after one frame and about 0.122 after two.
				currentBar.value = Mathf.Lerp(currentBar.value, (motorUnit.unitGradeInfos[motorUnit.unitGrade].unitValue - 30) / 20, 0.13f);
			}
			else if (type == MotorUnitType.Engine)
			{
				currentBar.value = Mathf.Lerp(currentBar.value, motorUnit.unitGradeInfos[motorUnit.unitGrade].unitValue / 190, 0.13f);
			}
			else if (type == MotorUnitType.Nitrogen)
			{
				currentBar.value = Mathf.Lerp(currentBar.value, motorUnit.unitGradeInfos[motorUnit.unitGrade].unitValue / 30, 0.13f);
			}
			else
			{
				currentBar.value = Mathf.Lerp(currentBar.value, motorUnit.unitGradeInfos[motorUnit.unitGrade].unitValue / 1000, 0.13f);
			}
		}
		else if (motorUnit.unitGrade >= motorUnit.unitGradeInfos.Length &&
		    currentBar.value != motorUnit.unitGradeInfos[motorUnit.unitGradeInfos.Length - 1].unitValue)
		{
			if (type == MotorUnitType.Tire)
			{
				currentBar.value = Mathf.Lerp(currentBar.value, (motorUnit.unitGradeInfos[motorUnit.unitGradeInfos.Length - 1].unitValue - 30) / 20, 0.13f);
			}
			else if (type == MotorUnitType.Engine)
			{
				currentBar.value = Mathf.Lerp(currentBar.value, motorUnit.unitGradeInfos[motorUnit.unitGradeInfos.Length - 1].unitValue / 190, 0.13f);
			}
			else if (type == MotorUnitType.Nitrogen)
			{
				currentBar.value = Mathf.Lerp(currentBar.value, motorUnit.unitGradeInfos[motorUnit.unitGradeInfos.Length - 1].unitValue / 30, 0.13f);
			}
			else
			{
				currentBar.value = Mathf.Lerp(currentBar.value, motorUnit.unitGradeInfos[motorUnit.unitGradeInfos.Length - 1].unitValue / 1000, 0.13f);
			}
		}

		// The grade must be below Length-1 so that unitGrade+1 is a valid index for the preview of
		// the next grade.
		if (MenuRootController.instance.currentType() == MenuType.MOTOR_UPDATE &&
		    motorUnit.unitGrade < motorUnit.unitGradeInfos.Length - 1)
		{
			if (!updateBar.gameObject.activeInHierarchy)
			{
				updateBar.gameObject.SetActive(true);
			}

			if (updateBar.value != motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].unitValue)
			{
				if (type == MotorUnitType.Tire)
				{
					updateBar.value = Mathf.Lerp(updateBar.value, (motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].unitValue - 30) / 20, 0.13f);
				}
				else if (type == MotorUnitType.Engine)
				{
					updateBar.value = Mathf.Lerp(updateBar.value, motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].unitValue / 190, 0.13f);
				}
				else if (type == MotorUnitType.Nitrogen)
				{
					updateBar.value = Mathf.Lerp(updateBar.value, motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].unitValue / 30, 0.13f);
				}
				else
				{
					updateBar.value = Mathf.Lerp(updateBar.value, motorUnit.unitGradeInfos[motorUnit.unitGrade + 1].unitValue / 1000, 0.13f);
				}
			}
		}
		else
		{
			if (updateBar.gameObject.activeInHierarchy)
			{
				updateBar.gameObject.SetActive(false);
			}
		}
	}
	
	#endregion

	#region Private Methods

	/// <summary>
	/// The selected motor is compared by reference, so the scan only runs when the selection
	/// changes. Every unit is checked and the last one matching type wins. If none matches,
	/// motorUnit keeps the unit found for the previous motor.
	/// </summary>
	private void UpdateCurrentMotor()
	{
		if (motorData != MotorShowController.instance.SelectedMotor())
		{
			motorData = MotorShowController.instance.SelectedMotor();
			
			for (int i = 0; i < motorData.motorUnits.Length; i++)
			{
				if (motorData.motorUnits[i].type == type)
				{
					motorUnit = motorData.motorUnits[i];
				}
			}
		}
	}

	#endregion
}
