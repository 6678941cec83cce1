using UnityEngine;

///<summary>
/// This is the NGUI_ControllerView class, watch the example below.
/// <a href="http://www.tasharen.com/forum/index.php?topic=4487.0" > MVC documentation </a>
///</summary>
///
///<example>
/// public void OnButton_4()
/// {
/// 	_m.Update(4);
/// }
/// </example>
public class NGUI_ControllerView:ControllerView
{
	/// <summary>
	/// Seconds for the panel fade when showing or hiding.
	/// </summary>
	public const float DURATION = 0.4f;
	
	public UIPanel panel;
	
	/// <summary>
	/// Fades the panel to its starting visibility rather than setting alpha at once; panel must be
	/// assigned or this throws.
	/// </summary>
	protected override void StartControllerView()
	{
		
		if (isVisible)
		{
			TweenAlpha.Begin(panel.gameObject, DURATION,1);
		}
		else
		{
			TweenAlpha.Begin(panel.gameObject, DURATION,0);
		}
		
		StartNGUIControllerView();
	}
	
	/// <summary>
	/// Redraws before fading in so the panel does not appear with stale content.
	/// </summary>
	protected override void OnShow()
	{
		UpdateView();
		TweenAlpha.Begin(panel.gameObject, DURATION,1);	
	}
	
	protected override void OnHide()
	{
		TweenAlpha.Begin(panel.gameObject, DURATION,0);
	}
	
	protected virtual void StartNGUIControllerView()
	{
		
	}
	

}
