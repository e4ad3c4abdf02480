// Stand-in for the touch screen and the display: reads one typed command a line (click, press,
// release, type, toggle, key escape, wait, show), turns it into what NGUI's UICamera sends, and
// runs one engine frame after each; `show` prints the active widgets.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class TouchScreen
{
	/// <summary>The first lines of `show`, given by the program that knows the game's roots.</summary>
	public static Func<IEnumerable<string>> Header = () => Enumerable.Empty<string>();

	public static void Run(TextReader input)
	{
		string line;
		while ((line = input.ReadLine()) != null) Execute(line);
	}

	public static void Execute(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		int frames = 1;
		GameObject target = null;
		if (new[] { "click", "press", "release", "type", "toggle" }.Contains(words[0]))
		{
			target = words.Length > 1 ? Find(words[1]) : null;
			if (target == null) { Debug.Writer.WriteLine("no object " + (words.Length > 1 ? words[1] : string.Empty)); return; }
		}
		switch (words[0])
		{
			case "click": Click(target); break;
			case "press":
				float dx;
				Input.SetMouse(true, words.Length > 2 && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out dx) ? dx : 0f);
				target.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
				break;
			case "release": Input.SetMouse(false); target.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver); break;
			case "type":
				UIInput input = target.GetComponent<UIInput>();
				if (input != null) input.value = words.Length > 2 ? words[2] : string.Empty;
				break;
			case "toggle":
				UIToggle toggle = target.GetComponent<UIToggle>();
				if (toggle != null) toggle.value = !toggle.value;
				break;
			case "key":
				if (words.Length > 1 && words[1] == "escape") { Input.PressKey(KeyCode.Escape); frames = 2; }
				break;
			case "wait":
				float seconds;
				if (words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
					frames = Math.Max(1, (int)Math.Round(seconds / EngineLoop.FrameTime));
				break;
			case "show":
				foreach (string l in Header()) Debug.Writer.WriteLine(l);
				foreach (string l in Show()) Debug.Writer.WriteLine(l);
				break;
			default: Debug.Writer.WriteLine("unknown command " + words[0]); return;
		}
		for (int i = 0; i < frames; i++) EngineLoop.Step();
	}

	/// <summary>A click reaches a button only while it is enabled: the OnClick messages, then its onClick delegates.</summary>
	public static void Click(GameObject target)
	{
		if (UICamera.eventReceiverMask == 0) { Debug.Writer.WriteLine("touch blocked"); return; }
		UIButton button = target.GetComponent<UIButton>();
		if (button != null && !button.isEnabled) { Debug.Writer.WriteLine("disabled " + target.name); return; }
		target.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		foreach (UIButton b in target.GetComponents<UIButton>()) EventDelegate.Execute(b.onClick);
	}

	private static IEnumerable<GameObject> Active()
	{
		return EngineLoop.SceneObjects().Where(g => g.activeInHierarchy);
	}

	public static string PathOf(GameObject go)
	{
		return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
	}

	/// <summary>
	/// An active object by its path from the scene root, or by its name (or the end of its path)
	/// when that is unique; "name#n" is the n-th of several, in the order `show` lists them.
	/// </summary>
	public static GameObject Find(string pathOrName)
	{
		int hash = pathOrName.LastIndexOf('#'), nth;
		if (hash > 0 && int.TryParse(pathOrName.Substring(hash + 1), out nth))
		{
			string name = pathOrName.Substring(0, hash);
			return ActiveInOrder().Where(g => g.name == name || PathOf(g).EndsWith("/" + name)).Skip(nth - 1).FirstOrDefault();
		}
		List<GameObject> active = Active().ToList();
		GameObject byPath = active.FirstOrDefault(g => PathOf(g) == pathOrName);
		if (byPath != null) return byPath;
		List<GameObject> named = active.Where(g => g.name == pathOrName || PathOf(g).EndsWith("/" + pathOrName)).ToList();
		return named.Count == 1 ? named[0] : null;
	}

	/// <summary>The active objects in the order `show` lists them.</summary>
	private static IEnumerable<GameObject> ActiveInOrder()
	{
		return Active().Where(g => g.transform.parent == null).ToList()
			.SelectMany(go => go.transform.SelfAndDescendants().Where(t => t.gameObject.activeInHierarchy).Select(t => t.gameObject));
	}

	public static IEnumerable<string> Show()
	{
		foreach (GameObject go in ActiveInOrder())
			foreach (Component c in go.GetComponents<Component>())
			{
				string value = Describe(c);
				if (value != null) yield return PathOf(go) + ": " + value;
			}
	}

	private static string Describe(Component c)
	{
		if (c is Behaviour b && !b.enabled) return null;
		if (c is UILabel label) return label.text.Length == 0 ? null : label.text.Replace("\r", "").Replace("\n", "\\n");
		if (c is UISprite sprite) return sprite.spriteName.Length == 0 ? null : sprite.spriteName;
		if (c is UITexture texture) return texture.mainTexture != null ? "texture " + texture.mainTexture.name : "no texture";
		if (c is UIToggle toggle) return toggle.value ? "on" : "off";
		if (c is UIInput input) return "[" + input.value + "]";
		if (c is UIProgressBar bar) return bar.value.ToString("0.##", CultureInfo.InvariantCulture);
		if (c is UIButton button && !button.isEnabled) return "(disabled)";
		return null;
	}
}
