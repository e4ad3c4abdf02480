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
	public GetCompetitionRewardButton[] rewardButtons;
	public UILabel labNewCount;

	void Awake()
	{
		Instance = this;
	}

	void OnEnable()
	{
		UpdateInfo();
	}

	/// <summary>
	/// The slots and the rewards of the finished competitions, as the last answers brought them.
	/// </summary>
	public void UpdateInfo()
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
		// 已结束比赛的奖励
		FinishedCompetition[] finished = CompetitionController.instance.finishedCompetitions;
		for (int i = 0; i < rewardButtons.Length; i++)
		{
			bool hasReward = finished != null && i < finished.Length;
			rewardButtons[i].gameObject.SetActive(hasReward);
			if (hasReward)
			{
				rewardButtons[i]._data = finished[i];
				rewardButtons[i].rewardIndex = i;
				rewardButtons[i].UpdateInfo();
			}
		}
	}
}
