using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The motor carousel of the garage: holds every motor (its MotorData children, in MotorType
/// order), the ones shown (all of them, or those a competition allows) and the selected one.
/// </summary>
public class MotorShowController : MonoBehaviour
{
	public static MotorShowController instance;

	public MotorData[] allMotors;
	public GameObject updateGlow;

	/// <summary>The motors the carousel shows.</summary>
	public MotorData[] Motors;
	public bool IsMoving { get; private set; }
	public bool isFront { get; private set; }

	private int selectedIndex;

	void Awake()
	{
		instance = this;
		allMotors = GetComponentsInChildren<MotorData>(true);
		Motors = allMotors;
	}

	public MotorData SelectedMotor()
	{
		return Motors[selectedIndex];
	}

	/// <summary>
	/// The motor of a server's motor id (its MotorType number).
	/// </summary>
	public MotorData GetMotorDataFromBack(int motorIndex)
	{
		return allMotors[motorIndex];
	}

	public int SelectedIndex()
	{
		return selectedIndex;
	}

	public void ShowNext()
	{
		Move(selectedIndex + 1);
	}

	public void ShowPre()
	{
		Move(selectedIndex - 1);
	}

	public void ShowByRealIndex(int motorIndex)
	{
		int index = System.Array.IndexOf(Motors, allMotors[motorIndex]);
		if (index >= 0)
		{
			Move(index);
		}
	}

	/// <summary>
	/// Turns the selected motor to face the player.
	/// </summary>
	public void ShowMotorFront()
	{
		isFront = true;
	}

	public void ShowUpdateGlow()
	{
		updateGlow.SetActive(true);
		CancelInvoke("HideUpdateGlow");
		Invoke("HideUpdateGlow", 1f);
	}

	private void HideUpdateGlow()
	{
		updateGlow.SetActive(false);
	}

	public bool isAllBought()
	{
		foreach (MotorData motor in allMotors)
		{
			if (motor.isLock || motor.isHired)
			{
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Shows only the motors the selected competition allows; with none selected, all of them.
	/// </summary>
	public void updateShowMotors()
	{
		MotorData selected = SelectedMotor();
		if (GameData.selectedComp == null)
		{
			Motors = allMotors;
		}
		else
		{
			List<MotorData> motors = new List<MotorData>();
			foreach (int id in CommonUtil.getMotorsByPermission(GameData.selectedComp.limits))
			{
				motors.Add(allMotors[id]);
			}
			Motors = motors.ToArray();
		}
		selectedIndex = Mathf.Max(0, System.Array.IndexOf(Motors, selected));
	}

	private void Move(int index)
	{
		if (IsMoving || Motors.Length == 0)
		{
			return;
		}
		selectedIndex = (index + Motors.Length) % Motors.Length;
		isFront = false;
		IsMoving = true;
		Invoke("EndMove", 0.3f);
	}

	private void EndMove()
	{
		IsMoving = false;
		if (UI.StartBoard.instance == null || !UI.StartBoard.instance.gameObject.activeInHierarchy)
		{
			return;
		}
		if (MenuRootController.instance.currentType() == MenuType.GARAGE)
		{
			UI.StartBoard.instance.UpdateGarageBoard();
		}
		else if (MenuRootController.instance.currentType() == MenuType.MOTOR_UPDATE)
		{
			UI.StartBoard.instance.UpdateMotorUpdateBoard();
		}
	}
}
