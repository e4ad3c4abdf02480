using UnityEngine;

/// <summary>
/// The level menu: the seasons (its SeasonData children), the one shown, and its lock.
/// </summary>
public class SeasonShowController : MonoBehaviour
{
	public static SeasonShowController instance;

	public SeasonData[] seasons;
	public GameObject[] seasonPanels;
	public UILabel labSeasonName;
	public GameObject lockTag;

	private int selectedIndex;

	void Awake()
	{
		instance = this;
		seasons = GetComponentsInChildren<SeasonData>(true);
	}

	void OnEnable()
	{
		ShowSeason(selectedIndex);
	}

	void Update()
	{
		lockTag.SetActive(SelectedSeason().isLock);
	}

	public SeasonData SelectedSeason()
	{
		return seasons[selectedIndex];
	}

	public void ShowNext()
	{
		ShowSeason((selectedIndex + 1) % seasons.Length);
	}

	public void ShowPre()
	{
		ShowSeason((selectedIndex + seasons.Length - 1) % seasons.Length);
	}

	public void ShowSeason(int index)
	{
		selectedIndex = index;
		for (int i = 0; i < seasonPanels.Length; i++)
		{
			seasonPanels[i].SetActive(i == index);
		}
		labSeasonName.text = SelectedSeason().seasonName;
	}

	/// <summary>
	/// The level after this one: the next of its season, else the first of the next season.
	/// </summary>
	public LevelData GetNextLevel(LevelData level)
	{
		foreach (SeasonData season in seasons)
		{
			int index = System.Array.IndexOf(season.levels, level);
			if (index >= 0)
			{
				if (index + 1 < season.levels.Length)
				{
					return season.levels[index + 1];
				}
				int next = System.Array.IndexOf(seasons, season) + 1;
				return next < seasons.Length && seasons[next].levels.Length > 0 ? seasons[next].levels[0] : null;
			}
		}
		return null;
	}
}
