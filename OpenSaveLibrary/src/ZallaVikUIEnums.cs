namespace OpenSaveLibrary
{
	/// <summary>
	/// Possible border styles in ZallavikGradientbars.
	/// </summary>
	public enum BorderStyleType { Simple, Raised };

	/// <summary>
	/// How to enable opening of the 01state-panel: applies only for the ON
	/// 3-state-widget type.
	/// </summary>
	public enum Behaviours
	{
		/// <summary>
		/// These mirror Button3State.behaviour, but it is a separate type, so values must be
		/// converted and not assigned directly.
		/// </summary>
		OPEN_WITH_MOUSEOVER,
		OPEN_WITH_RIGHTMOUSE
	};
}
