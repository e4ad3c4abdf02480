using UnityEngine;

/// <summary>
/// The dots under the carousel, one per motor shown, the selected one lit.
/// </summary>
public class MotorIndexPoints : MonoBehaviour
{
	public static MotorIndexPoints instance;

	public UISprite[] points;
	public string selectedSprite = "Point_Selected";
	public string normalSprite = "Point_Normal";

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		updateSelectedPoints();
	}

	public void updateSelectedPoints()
	{
		for (int i = 0; i < points.Length; i++)
		{
			points[i].gameObject.SetActive(i < MotorShowController.instance.Motors.Length);
			points[i].spriteName = i == MotorShowController.instance.SelectedIndex() ? selectedSprite : normalSprite;
		}
	}
}
