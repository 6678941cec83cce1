namespace AnimationOrTween
{
	/// <summary>
	/// Trigger condition used by Tween Toggle.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Members take implicit values from 0 in declaration order, so inserting one shifts every
		/// later value.
		/// </summary>
		OnClick,		// OnMouseUpAsButton()
		OnHover,		// OnHover(true/false)
		OnPress,		// OnPress(true/false)
		OnHoverTrue,	// OnHover(true)
		OnHoverFalse,	// OnHover(false)
		OnPressTrue,	// OnPress(true)
		OnPressFalse,	// OnPress(false)
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
}
