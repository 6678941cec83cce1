namespace AnimationOrTween
{
	/// <summary>
	/// Toggle direction.
	/// </summary>
	public enum Direction
	{
		/// <summary>
		/// Reverse and Forward are signed opposites, and Toggle sits at zero.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
