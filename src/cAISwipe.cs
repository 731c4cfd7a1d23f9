public class cAISwipe : cAIController
{
	protected bool couldBeSwipe;

	protected float swipeStartTime;

	private const float swipeEndTime = 15f;

	public cAISwipe()
	{
	}

	/// <summary>
	/// A fresh press jumps when IsAJump holds. While held and not IsAJump, the action is switched
	/// on every frame; release switches it off if bActionPressed was set and clears the click
	/// state.
	/// </summary>
	public override void Force()
	{
		if (this.ForceClicked() && this.Character.IsAJump())
		{
			this.Character.JumpBegin();
		}
		if (this.bClicked && !this.Character.IsAJump())
		{
			this.Character.ActivateAction(true);
			this.bActionPressed = true;
		}
		if (this.ForceRelease())
		{
			if (this.isASwipe())
			{
				this.couldBeSwipe = false;
			}
			if (this.bActionPressed)
			{
				this.Character.ActivateAction(false);
			}
			this.bClicked = false;
			this.vClickedPos = UnityEngine.Vector3.zero;
		}
	}

	private bool isASwipe()
	{
		return false;
	}
}
