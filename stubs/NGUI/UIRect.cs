// Stand-in for the NGUI interface library: rects, widgets (label, 2D sprite) and panels with alpha.
using System.Globalization;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }

	/// Alpha as NGUI shows it: own alpha times the alpha of the panels above (0 under a disabled panel).
	public float finalAlpha
	{
		get
		{
			for (Transform t = this is UIPanel ? transform.parent : transform; t != null; t = t.parent)
			{
				UIPanel p = t.GetComponent<UIPanel>();
				if (p != null) return p.enabled ? alpha * p.finalAlpha : 0f;
			}
			return alpha;
		}
	}

	protected static string F(float v) { return v.ToString("0.##", CultureInfo.InvariantCulture); }

	protected string AlphaText()
	{
		float a = alpha, fa = finalAlpha;
		return "alpha " + F(a) + (fa != a ? " (effective " + F(fa) + ")" : "");
	}
}

public class UIWidget : UIRect
{
	public Color color = Color.white;

	public override float alpha
	{
		get { return color.a; }
		set { color = new Color(color.r, color.g, color.b, value); }
	}

	public override string ToString() { return "UIWidget " + AlphaText(); }
}

public class UILabel : UIWidget
{
	public string text = "";

	public override string ToString() { return "UILabel \"" + text + "\" " + AlphaText(); }
}

public class UI2DSprite : UIWidget
{
	public Sprite sprite2D;

	public override string ToString() { return "UI2DSprite sprite " + (sprite2D != null ? sprite2D.name : "none") + " " + AlphaText(); }
}

public class UIPanel : UIRect
{
	float mAlpha = 1f;

	public override float alpha { get { return mAlpha; } set { mAlpha = value; } }

	public override string ToString() { return "UIPanel " + AlphaText() + (enabled ? "" : " disabled"); }
}
