//--------------------------------------------------
namespace AnimationOrTween
{
	/// <summary>
	/// Reverse and Forward are -1 and 1, so the value works as a sign, with Toggle at 0.
	/// </summary>
	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward= 1,
	}

	//--------------------------------------------------
	public enum DisableCondition
	{
		/// <summary>
		/// These reuse the Direction values -1, 0 and 1, so DisableAfterReverse lines up with
		/// Reverse and DisableAfterForward with Forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	//--------------------------------------------------
	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}

	//--------------------------------------------------
	public enum Trigger
	{
		/// <summary>
		/// No values are given explicitly, so OnClick is 0 and OnSelectFalse is 13.
		/// </summary>
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
}
