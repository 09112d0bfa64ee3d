// Replacement for the parts of the NGUI library that the game calls (NGUI is not on this machine):
// labels, showing and hiding objects, and alpha and position tweens that move frame by frame from
// where they are to the target over the duration (at once for a duration of 0). Nothing is drawn.
// The AnimationOrTween enums stay in src/.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public int fontSize;
	public float alpha = 1f;
	public Color color = new Color(1f, 1f, 1f, 1f);
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}

	public static bool GetActive(GameObject go)
	{
		return go != null && go.activeInHierarchy;
	}
}

public abstract class UITweener : MonoBehaviour
{
	float duration, elapsed;

	protected abstract void Sample(float factor);

	protected void Restart(float seconds)
	{
		duration = seconds;
		elapsed = 0f;
		enabled = true;
		if (seconds <= 0f) Finish();
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		if (elapsed >= duration) Finish();
		else Sample(elapsed / duration);
	}

	void Finish()
	{
		Sample(1f);
		enabled = false;
	}
}

/// <summary>Moves the alpha of the object's label, or its own value where the object has none.</summary>
public class TweenAlpha : UITweener
{
	public float value = 1f;
	float from, to;

	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha tween = go.GetComponent<TweenAlpha>() ?? go.AddComponent<TweenAlpha>();
		UILabel label = go.GetComponent<UILabel>();
		tween.from = label != null ? label.alpha : tween.value;
		tween.to = alpha;
		tween.Restart(duration);
		return tween;
	}

	protected override void Sample(float factor)
	{
		value = from + (to - from) * factor;
		UILabel label = GetComponent<UILabel>();
		if (label != null) label.alpha = value;
	}
}

public class TweenPosition : UITweener
{
	Vector3 from, to;

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		tween.from = go.transform.localPosition;
		tween.to = pos;
		tween.Restart(duration);
		return tween;
	}

	protected override void Sample(float factor)
	{
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}
}
