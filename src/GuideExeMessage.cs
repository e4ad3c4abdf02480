using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The tutorial's tips: one child panel per GuideType, named after it, shown one at a time.
/// </summary>
public class GuideExeMessage : MonoBehaviour
{
	public static GuideExeMessage instance;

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
}
