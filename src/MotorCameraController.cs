using UnityEngine;

/// <summary>
/// The camera over the garage's motors; while a motor promotion shows, it shows the promoted
/// motor instead of the carousel.
/// </summary>
public class MotorCameraController : MonoBehaviour
{
	public static MotorCameraController instance;

	public GameObject motorShow;
	public GameObject promoShow;

	void Awake()
	{
		instance = this;
	}

	public void ShowMotorPromo()
	{
		motorShow.SetActive(false);
		promoShow.SetActive(true);
	}

	public void HideMotorPromo()
	{
		promoShow.SetActive(false);
		motorShow.SetActive(true);
	}
}
