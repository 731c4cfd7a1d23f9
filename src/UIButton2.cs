/*
 * A toggle-style NGUI button (UIToggleComponent): SetAllPressed keeps it looking pressed and
 * SetAllNormal keeps it looking normal, whatever hover or press happens meanwhile.
 */
using UnityEngine;

public class UIButton2 : UIButton
{
	private bool bKeepState = false;
	private UIButtonColor.State KeepState = UIButtonColor.State.Normal;

	public void SetAllPressed()
	{
		Keep(UIButtonColor.State.Pressed);
	}

	public void SetAllNormal()
	{
		Keep(UIButtonColor.State.Normal);
	}

	void Keep(UIButtonColor.State state)
	{
		bKeepState = true;
		KeepState = state;
		base.SetState(state, true);
	}

	public override void SetState(UIButtonColor.State state, bool immediate)
	{
		// A kept toggle ignores the hover/press changes NGUI makes; a disabled button still greys out.
		if (bKeepState && state != UIButtonColor.State.Disabled)
			state = KeepState;
		base.SetState(state, immediate);
	}
}
