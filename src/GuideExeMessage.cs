using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The tutorial's tips: one child panel per GuideType, named after it, shown one at a time. A new
/// player races the guide level first; its end leads to the main menu, where the menu guide runs
/// until the next race starts.
/// </summary>
public class GuideExeMessage : MonoBehaviour
{
	public static GuideExeMessage instance;

	public LevelData guideLevel;

	private readonly Dictionary<GuideType, GameObject> guides = new Dictionary<GuideType, GameObject>();

	void Awake()
	{
		instance = this;
		foreach (Transform child in transform)
		{
			GuideType type;
			if (Enum.TryParse(child.name, out type))
			{
				guides[type] = child.gameObject;
			}
		}
	}

	public void ShowGuide(GuideType type)
	{
		CloseGuide();
		if (guides.ContainsKey(type))
		{
			guides[type].SetActive(true);
		}
	}

	public void CloseGuide()
	{
		foreach (GameObject guide in guides.Values)
		{
			guide.SetActive(false);
		}
	}

	/// <summary>
	/// 新手引导比赛
	/// </summary>
	public void StartGuideScene()
	{
		GameData.isInGuideScene = true;
		GameData.selectedLevel = guideLevel;
		MenuRootController.instance.ShowMenu(MenuType.START_LOAD);
	}

	/// <summary>
	/// The guide race is over: the main menu, where the menu guide begins.
	/// </summary>
	public void EndGuideScene()
	{
		CloseGuide();
		GameData.isShowMenuGuide = true;
		PlayExeMessage.instance.BackLevel();
		Client.ClientLogin.instance.EnterMainMenu();
	}
}
