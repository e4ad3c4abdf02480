using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens dialogs over the menus, the last opened on top: each child panel is named after its
/// DialogType. GameData.isShowDialog tells whether any dialog is open.
/// </summary>
public class DialogRootController : MonoBehaviour
{
	public static DialogRootController instance;

	private readonly Dictionary<DialogType, GameObject> dialogs = new Dictionary<DialogType, GameObject>();
	private readonly List<DialogType> opened = new List<DialogType>();

	void Awake()
	{
		instance = this;
		foreach (Transform child in transform)
		{
			DialogType type;
			if (Enum.TryParse(child.name, out type))
			{
				dialogs[type] = child.gameObject;
			}
		}
	}

	/// <summary>
	/// Opens the dialog on top; one already open comes to the top and opens again.
	/// </summary>
	public void ShowDialog(DialogType type)
	{
		if (opened.Remove(type) && dialogs.ContainsKey(type))
		{
			dialogs[type].SetActive(false);
		}
		opened.Add(type);
		GameData.isShowDialog = true;
		if (dialogs.ContainsKey(type))
		{
			dialogs[type].SetActive(true);
		}
	}

	/// <summary>
	/// Closes the dialog on top.
	/// </summary>
	public void CloseDialog()
	{
		if (opened.Count == 0)
		{
			return;
		}
		DialogType type = opened[opened.Count - 1];
		opened.RemoveAt(opened.Count - 1);
		GameData.isShowDialog = opened.Count > 0;
		if (dialogs.ContainsKey(type))
		{
			dialogs[type].SetActive(false);
		}
	}

	public DialogType CurrentType()
	{
		return opened.Count == 0 ? DialogType.None : opened[opened.Count - 1];
	}

	/// <summary>
	/// The open dialogs, top first.
	/// </summary>
	public DialogType[] OpenedTypes()
	{
		DialogType[] types = opened.ToArray();
		Array.Reverse(types);
		return types;
	}

	public void Clear()
	{
		while (opened.Count > 0)
		{
			CloseDialog();
		}
	}
}
