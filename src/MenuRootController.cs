using System;
using System.Collections.Generic;
using UnityEngine;
using UI;

/// <summary>
/// Shows one menu panel at a time: each child panel is named after its MenuType. The menus shown
/// before are kept, so BackMenu returns to the previous one.
/// </summary>
public class MenuRootController : MonoBehaviour
{
	public static MenuRootController instance;

	private readonly Dictionary<MenuType, GameObject> menus = new Dictionary<MenuType, GameObject>();
	private readonly List<MenuType> history = new List<MenuType>();
	private bool hasMenu;
	private MenuType current;
	private int savedMask;

	void Awake()
	{
		instance = this;
		foreach (Transform child in transform)
		{
			MenuType type;
			if (Enum.TryParse(child.name, out type))
			{
				menus[type] = child.gameObject;
			}
		}
		InitScreens(gameObject);
	}

	/// <summary>
	/// 初始化界面的单例: the screen shown last holds them.
	/// </summary>
	private static void InitScreens(GameObject root)
	{
		foreach (StartBoard board in root.GetComponentsInChildren<StartBoard>(true)) board.Init();
		foreach (PropSelectedInfo info in root.GetComponentsInChildren<PropSelectedInfo>(true)) info.Init();
		foreach (RandomProp prop in root.GetComponentsInChildren<RandomProp>(true)) prop.Init();
		foreach (BuyMotorButton button in root.GetComponentsInChildren<BuyMotorButton>(true)) button.Init();
		foreach (StoreBoardController store in root.GetComponentsInChildren<StoreBoardController>(true)) store.Init();
		foreach (DiamondBuyQueue queue in root.GetComponentsInChildren<DiamondBuyQueue>(true)) queue.Init();
	}

	public MenuType currentType()
	{
		return current;
	}

	public void ShowMenu(MenuType type)
	{
		if (hasMenu && current == type)
		{
			return;
		}
		if (hasMenu)
		{
			int index = history.IndexOf(type);
			if (index >= 0)
			{
				history.RemoveRange(index, history.Count - index);
			}
			else
			{
				history.Add(current);
			}
		}
		SetMenu(type);
	}

	/// <summary>
	/// Shows another menu in the place of the current one, without remembering the current one.
	/// </summary>
	public void ChangeCurrentType(MenuType type)
	{
		SetMenu(type);
	}

	/// <summary>
	/// Back to the menu shown before; with none left, the back key asks whether to leave the game.
	/// </summary>
	public void BackMenu(bool isBackKey)
	{
		if (history.Count == 0)
		{
			if (isBackKey)
			{
				DialogRootController.instance.ShowDialog(DialogType.Exit);
			}
			return;
		}
		MenuType last = history[history.Count - 1];
		history.RemoveAt(history.Count - 1);
		SetMenu(last);
	}

	public void ClearMenu()
	{
		if (hasMenu && menus.ContainsKey(current))
		{
			menus[current].SetActive(false);
		}
		hasMenu = false;
		history.Clear();
	}

	/// <summary>
	/// Stops every touch while an animation runs, until SetClickLayer.
	/// </summary>
	public void SetUnClickLayer()
	{
		savedMask = UICamera.eventReceiverMask;
		UICamera.eventReceiverMask = 0;
	}

	public void SetClickLayer()
	{
		UICamera.eventReceiverMask = savedMask;
	}

	private void SetMenu(MenuType type)
	{
		if (hasMenu && menus.ContainsKey(current))
		{
			menus[current].SetActive(false);
		}
		current = type;
		hasMenu = true;
		if (menus.ContainsKey(type))
		{
			InitScreens(menus[type]);
			menus[type].SetActive(true);
		}
	}
}
