// Stand-in for NGUI's tweens: each frame moves the factor by deltaTime / duration (linear), sets
// the value and, at the end, turns itself off and runs onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f, delay;
	public float tweenFactor;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	private float direction = 1f, delayLeft;

	public void ResetToBeginning() { tweenFactor = direction > 0 ? 0f : 1f; delayLeft = delay; Apply(tweenFactor); }
	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }
	public void Play(bool forward)
	{
		direction = forward ? 1f : -1f;
		enabled = true;
	}

	void Update()
	{
		if (delayLeft > 0) { delayLeft -= Time.deltaTime; return; }
		// Scaled Time.deltaTime drives this stub, so Time.timeScale slows or stops it, unlike
		// NGUI, whose tweens ignore time scale by default.
		tweenFactor = Mathf.Clamp01(tweenFactor + direction * (duration > 0 ? Time.deltaTime / duration : 1f));
		Apply(tweenFactor);
		if ((direction > 0 && tweenFactor >= 1f) || (direction < 0 && tweenFactor <= 0f))
		{
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	protected abstract void Apply(float factor);

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
		tween.duration = duration;
		// Begin does not restart the delay here, unlike NGUI's Begin.
		tween.direction = 1f;
		tween.tweenFactor = 0f;
		tween.enabled = true;
		return tween;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	public float value
	{
		get { UIRect r = GetComponent<UIRect>(); return r != null ? r.alpha : 1f; }
		set { foreach (UIRect r in GetComponents<UIRect>()) r.alpha = value; }
	}
	protected override void Apply(float factor) { value = Mathf.Lerp(from, to, factor); }

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = Begin<TweenAlpha>(go, duration);
		tween.from = tween.value;
		tween.to = alpha;
		if (duration <= 0f) { tween.value = alpha; tween.enabled = false; }
		return tween;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Apply(float factor) { transform.localPosition = Vector3.Lerp(from, to, factor); }
}
