namespace AnimationOrTween
{
	/// <summary>
	/// What to do when the animation gets disabled.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// The signs mirror Direction: -1 means after reverse, 1 after forward, and 0 never.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
