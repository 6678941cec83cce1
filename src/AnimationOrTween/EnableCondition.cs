namespace AnimationOrTween
{
	/// <summary>
	/// What to do if the object is currently disabled.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// DoNothing is 0, which is the value any unset field of this type holds.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
	}
}
