using UnityEngine;

/// <summary>
/// Switches the competition details between its rewards and its leaderboard; the details open on
/// the leaderboard again while it was the one shown.
/// </summary>
public class ShowCompetitionListButton : MonoBehaviour
{
	public static ShowCompetitionListButton instance;

	public GameObject rankPanel;
	public bool isEnter;

	void Awake()
	{
		instance = this;
	}

	void OnClick()
	{
		isEnter = !isEnter;
		if (isEnter)
		{
			ShowRank();
		}
		else
		{
			rankPanel.SetActive(false);
		}
	}

	public void ShowRank()
	{
		rankPanel.SetActive(false);
		rankPanel.SetActive(true);
	}
}
