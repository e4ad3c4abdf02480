// Stand-in for the NGUI UI kit: widgets keep the values the scripts set (text, sprite names,
// colours, sizes, anchors); buttons, inputs, toggles and bars hold their state and run their
// delegates; grids lay out nothing (there is no renderer). The touch screen is TouchScreen.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>A handler: a delegate, or a method of a component by name (which a copy points at the copy's component).</summary>
[Serializable]
public class EventDelegate
{
	public delegate void Callback();
	private readonly Callback callback;
	public MonoBehaviour target;
	public string methodName;
	public EventDelegate(Callback call) { callback = call; }
	public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }
	public void Execute()
	{
		if (target != null) EngineLoop.Call(target, methodName, null);
		else callback?.Invoke();
	}
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate d in list.ToArray()) d.Execute();
	}
}

public class UIRect : MonoBehaviour
{
	public class AnchorPoint
	{
		public Transform target;
		public float relative, absolute;
		public void Set(float relative, float absolute) { this.relative = relative; this.absolute = absolute; }
	}
	public AnchorPoint leftAnchor = new AnchorPoint(), rightAnchor = new AnchorPoint();
	public AnchorPoint bottomAnchor = new AnchorPoint(), topAnchor = new AnchorPoint();
	public float alpha = 1f;
	public void SetAnchor(GameObject go, int left, int bottom, int right, int top)
	{
		Transform t = go != null ? go.transform : null;
		leftAnchor.target = rightAnchor.target = bottomAnchor.target = topAnchor.target = t;
		leftAnchor.Set(0, left); bottomAnchor.Set(0, bottom); rightAnchor.Set(1, right); topAnchor.Set(1, top);
	}
	public void UpdateAnchors() { }
}

public class UIWidget : UIRect
{
	public Color color = Color.white;
	public int width = 100, height = 100, depth;
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
	public int fontSize = 20;
	public Font trueTypeFont;
}

public class UISprite : UIWidget
{
	public string spriteName = string.Empty;
	public UIAtlas atlas;
	public float fillAmount = 1f;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIAtlas : MonoBehaviour { }

public class UIPanel : UIRect
{
	public int depth;
	public Vector2 GetViewSize() { return new Vector2(Screen.width, Screen.height); }
}

public class UIButton : MonoBehaviour
{
	/// <summary>A disabled button takes no touch.</summary>
	public bool isEnabled = true;
	public string normalSprite = string.Empty;
	public List<EventDelegate> onClick = new List<EventDelegate>();
}

public class UIInput : MonoBehaviour
{
	public UILabel label;
	private string text = string.Empty;

	/// <summary>The typed text, which the input's label shows.</summary>
	public string value
	{
		get { return text; }
		set { text = value ?? string.Empty; if (label != null) label.text = text; }
	}
}

public class UIToggle : MonoBehaviour
{
	public int group;
	public List<EventDelegate> onChange = new List<EventDelegate>();
	private bool state;

	/// <summary>Setting it runs onChange; a toggle turned on turns off the others of its group.</summary>
	public bool value
	{
		get { return state; }
		set
		{
			if (state == value) return;
			state = value;
			if (value && group != 0)
				foreach (UIToggle other in FindObjectsOfType(typeof(UIToggle)).Cast<UIToggle>())
					if (other != this && other.group == group) other.value = false;
			EventDelegate.Execute(onChange);
		}
	}

	/// <summary>A tap turns a toggle of a group on (and so the others off); one of no group flips.</summary>
	void OnClick() { value = group != 0 || !value; }
}

public class UIProgressBar : UIWidget
{
	public float value;
	public List<EventDelegate> onChange = new List<EventDelegate>();
}

public class UISlider : UIProgressBar { }

public class UIScrollBar : UISlider { }

public class UIScrollView : MonoBehaviour
{
	public void ResetPosition() { }
}

public class UIGrid : MonoBehaviour
{
	public void Reposition() { }
}

/// <summary>The community grid that sorts its children by name.</summary>
public class UIBetterGrid : UIGrid
{
	public void SortAlphabetically()
	{
		foreach (Transform child in transform.children.OrderBy(c => c.name, StringComparer.Ordinal).ToList())
		{
			transform.children.Remove(child);
			transform.children.Add(child);
		}
	}
	public void SortBasedOnScrollMovement() { Reposition(); }
}

/// <summary>Which layers take touches; 0 takes none.</summary>
public static class UICamera
{
	public static int eventReceiverMask = -1;
}

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent)
	{
		GameObject go = new GameObject("GameObject");
		go.transform.SetParent(parent.transform);
		return go;
	}

	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = UnityEngine.Object.Instantiate(prefab);
		go.name = prefab.name;
		go.transform.SetParent(parent.transform);
		go.layer = parent.layer;
		return go;
	}
}
