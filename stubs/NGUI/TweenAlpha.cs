// Stand-in for the NGUI interface library: TweenAlpha, fading an object's UIRect over time.
using System.Globalization;
using UnityEngine;

public class TweenAlpha : MonoBehaviour
{
	public float from = 1f;
	public float to = 1f;
	public float duration = 1f;
	float mElapsed;
	UIRect mRect;

	/// Fades the alpha of go's UIWidget or UIPanel to alpha over duration seconds, reusing its tween.
	public static TweenAlpha Begin(GameObject go, float duration, float alpha)
	{
		TweenAlpha comp = go.GetComponent<TweenAlpha>();
		if (comp == null) comp = go.AddComponent<TweenAlpha>();
		comp.mRect = go.GetComponent<UIRect>();
		comp.from = comp.mRect.alpha;
		comp.to = alpha;
		comp.duration = duration;
		comp.mElapsed = 0f;
		if (duration <= 0f)
		{
			comp.mRect.alpha = alpha;
			comp.enabled = false;
		}
		else comp.enabled = true;
		return comp;
	}

	void Update()
	{
		mElapsed += Time.deltaTime;
		float f = mElapsed >= duration ? 1f : mElapsed / duration;
		mRect.alpha = from + (to - from) * f;
		if (f >= 1f) enabled = false;
	}

	public override string ToString()
	{
		return "TweenAlpha " + (enabled ? "to " : "done ") + to.ToString("0.##", CultureInfo.InvariantCulture);
	}
}
