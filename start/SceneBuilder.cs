using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the game's scene as the saved scene held it: the roots, each panel's components with
/// their inspector values, the handlers wired to buttons, and the prefabs.
/// </summary>
public static class SceneBuilder
{
	public static void Load()
	{
		TouchScreen.Header = Header;
		EngineLoop.LoadScene(Build);
	}

	private static void Build()
	{
	}

	/// <summary>The first two lines of `show`: the current menu and the open dialogs, top first.</summary>
	private static IEnumerable<string> Header()
	{
		yield return "menu: none";
		yield return "dialogs: none";
	}
}
