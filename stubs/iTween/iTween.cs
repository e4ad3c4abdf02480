// Stand-in for the iTween animation plugin: a component on the animated object that moves,
// rotates, scales or counts linearly over "time" seconds (default 1) after "delay", sends
// "onupdate" with the current value each frame (ValueTo), and "oncomplete" to
// "oncompletetarget" (or the object) at the end; "looptype" "loop" starts again instead.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	private enum Kind { Move, Rotate, Scale, Punch, Shake, Value }
	private Kind kind;
	private Hashtable args;
	private float elapsed, time, delay;
	private Vector3 start, end;
	private bool isLocal, loop;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move); }
	public static void RotateTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale); }
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, args, Kind.Punch); }
	public static void ShakeScale(GameObject target, Hashtable args) { Launch(target, args, Kind.Shake); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value); }

	/// <summary>Stops every tween in the scene.</summary>
	public static void Stop()
	{
		foreach (iTween tween in FindObjectsOfType(typeof(iTween))) Destroy(tween);
	}

	private static void Launch(GameObject target, Hashtable args, Kind kind)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.time = args.ContainsKey("time") ? Number(args["time"]) : 1f;
		tween.delay = args.ContainsKey("delay") ? Number(args["delay"]) : 0f;
		tween.isLocal = args.ContainsKey("islocal") && (bool)args["islocal"];
		tween.loop = "loop".Equals(args["looptype"]);
		Transform t = target.transform;
		Vector3 current = kind == Kind.Move ? (tween.isLocal ? t.localPosition : t.position)
			: kind == Kind.Rotate ? t.localRotation.eulerAngles : t.localScale;
		if (kind == Kind.Value) { tween.start = new Vector3(Number(args["from"]), 0); tween.end = new Vector3(Number(args["to"]), 0); }
		else
		{
			tween.start = current;
			// Punch and Shake tween from the current scale to that same scale, so the scale never
			// changes, whereas the iTween plugin swings it by the given amount and back.
			tween.end = kind == Kind.Punch || kind == Kind.Shake ? current
				: new Vector3(Axis(args, "x", current.x), Axis(args, "y", current.y), Axis(args, "z", current.z));
		}
	}

	private static float Axis(Hashtable args, string key, float current) { return args.ContainsKey(key) ? Number(args[key]) : current; }
	private static float Number(object value) { return Convert.ToSingle(value); }

	void Update()
	{
		if (delay > 0) { delay -= Time.deltaTime; return; }
		elapsed += Time.deltaTime;
		float f = time > 0 ? Mathf.Clamp01(elapsed / time) : 1f;
		Transform t = transform;
		Vector3 v = Vector3.Lerp(start, end, f);
		switch (kind)
		{
			case Kind.Move: if (isLocal) t.localPosition = v; else t.position = v; break;
			case Kind.Rotate: t.localRotation = Quaternion.Euler(v); break;
			case Kind.Scale: t.localScale = v; break;
			case Kind.Value:
				GameObject receiver = args["onupdatetarget"] as GameObject ?? gameObject;
				if (args["onupdate"] is string update) receiver.SendMessage(update, v.x, SendMessageOptions.DontRequireReceiver);
				break;
		}
		if (f < 1f) return;
		if (loop) { elapsed = 0f; return; }
		Destroy(this);
		if (args["oncomplete"] is string complete)
		{
			GameObject target = args["oncompletetarget"] as GameObject ?? gameObject;
			target.SendMessage(complete, args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
		}
	}
}
