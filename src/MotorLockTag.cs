using UnityEngine;

/// <summary>
/// The lock on a locked motor in the garage; it opens with an animation when the motor is bought.
/// </summary>
public class MotorLockTag : MonoBehaviour
{
	public GameObject lockIcon;
	public float animationTime = 1f;

	void Update()
	{
		if (!GameData.isPlayAnimation)
		{
			lockIcon.SetActive(MotorShowController.instance.SelectedMotor().isLock);
		}
	}

	public void ShowUnLockAnimation()
	{
		lockIcon.SetActive(true);
		iTween.ShakeScale(lockIcon, iTween.Hash("x", 1.5f, "y", 1.5f, "time", animationTime, "oncomplete", "EndUnLockAnimation", "oncompletetarget", gameObject));
	}

	void EndUnLockAnimation()
	{
		lockIcon.SetActive(false);
		BuyMotorButton.instance.EndAnimation();
	}
}
