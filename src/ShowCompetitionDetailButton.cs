using System;
using UnityEngine;

/// <summary>
/// A competition's slot in the summary: its name, time left and "new" badge; a tap opens its
/// details and makes it the level to race.
/// </summary>
public class ShowCompetitionDetailButton : MonoBehaviour
{
	public static ShowCompetitionDetailButton Instance;

	public UILabel labName;
	public UILabel labTime;
	public GameObject newTag;

	private CompetitionDatas data;

	void Awake()
	{
		Instance = this;
	}

	public void UpdateInfo(CompetitionDatas data)
	{
		this.data = data;
		labName.text = data.actName;
		labTime.text = UI.UIInfo.GetFullFormatTime(data.isFinish == 1 ? TimeSpan.Zero : data.EndTime - DateTime.Now);
		newTag.SetActive(data.isNew);
	}

	void OnClick()
	{
		EnterCompDetail(data);
	}

	public void EnterCompDetail(CompetitionDatas comp)
	{
		comp.isNew = false;
		CommonUtil.SetDataBool("Comp" + comp.actId + "New", false);
		GameData.selectedComp = comp;
		GameData.selectedLevel = CompetitionController.instance.SelectCompLevelData(comp);
		MenuRootController.instance.ShowMenu(MenuType.COMPETITIONDETAILS);
	}
}
