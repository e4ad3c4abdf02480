using UnityEngine;

/// <summary>
/// The competition summary: one slot per competition (its ShowCompetitionDetailButton), and the
/// level that a chosen competition is raced on.
/// </summary>
public class CompetitionSummaryController : MonoBehaviour
{
	public static CompetitionSummaryController Instance;

	public LevelData compLevel;
	public ShowCompetitionDetailButton[] slots;
	public UILabel labNewCount;

	void Awake()
	{
		Instance = this;
	}

	void OnEnable()
	{
		GameData.selectedComp = null;
		MotorShowController.instance.updateShowMotors();
		int count = CompetitionController.instance.GetCompCount();
		for (int i = 0; i < slots.Length; i++)
		{
			slots[i].gameObject.SetActive(i < count);
			if (i < count)
			{
				slots[i].UpdateInfo(CompetitionController.instance.competitions[i]);
			}
		}
		labNewCount.text = CompetitionController.instance.GetNewCompCount().ToString();
	}
}
