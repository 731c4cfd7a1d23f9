public class cAIController : MonoBase
{
	protected cUnitHero Character;

	/// <summary>
	/// Set when a press is accepted and cleared on mouse-up; while it is set, a new press is
	/// accepted without checking the UI again.
	/// </summary>
	protected bool bClicked;

	/// <summary>
	/// Records that a press started an action, so the release switches it off only in that case.
	/// </summary>
	protected bool bActionPressed;

	protected UnityEngine.Vector3 vClickedPos = UnityEngine.Vector3.zero;

	protected UnityEngine.Vector3 vScreenPos = UnityEngine.Vector3.zero;

	public cAIController()
	{
	}

	/// <summary>
	/// If the GameObject has no cUnitHero, Character stays null and Update does nothing.
	/// </summary>
	private void Awake()
	{
		this.OnPocess(base.gameObject.GetComponent<cUnitHero>());
	}

	private void Update()
	{
		if (this.Character)
		{
			this.Force();
		}
	}

	public virtual void OnPocess(cUnitBase Char)
	{
		// Any unit that is not a cUnitHero becomes null here, which switches input off.
		this.Character = Char as cUnitHero;
	}

	public virtual void Force()
	{
		this.UpdateBasic();
	}

	/// <summary>
	/// Returns true on the frame a touch begins or the left button goes down. A fresh press counts
	/// only when NGUI has no selected object or one named "NGUI"; a press on any other selected
	/// object is logged and ignored.
	/// </summary>
	protected bool ForceClicked()
	{
		bool bPressed = false;
		bool bBlockedByUi = false;
		if (UnityEngine.Input.touchCount > 0 && UnityEngine.Input.GetTouch(0).phase == UnityEngine.TouchPhase.Began)
		{
			bPressed = true;
		}
		if (UnityEngine.Input.GetMouseButtonDown(0))
		{
			bPressed = true;
		}
		if (!this.bClicked && bPressed)
		{
			if (!UICamera.selectedObject || UICamera.selectedObject.name.CompareTo("NGUI") == 0)
			{
				bBlockedByUi = false;
				this.bClicked = true;
				this.vClickedPos = UnityEngine.Input.mousePosition;
			}
			else
			{
				bBlockedByUi = true;
				GameConsole.CLog.Log(UICamera.selectedObject.name, null);
			}
		}
		return bPressed && !bBlockedByUi && this.bClicked;
	}

	/// <summary>
	/// True on the release frame after an accepted press; clearing bClicked lets the next press
	/// pass the UI check again.
	/// </summary>
	protected bool ForceRelease()
	{
		bool bReleased = this.bClicked && UnityEngine.Input.GetMouseButtonUp(0);
		if (bReleased)
		{
			this.bClicked = false;
			this.vClickedPos = UnityEngine.Vector3.zero;
		}
		return bReleased;
	}

	private void UpdateBasic()
	{
		cUnitHero character = this.Character;
		if (this.ForceClicked())
		{
			// A tap jumps while Jumping is positive and JumpCount remains; otherwise it starts an
			// action that stays on until release.
			if (character.Info.Jumping > 0f && character.Info.JumpCount > 0)
			{
				character.JumpBegin();
			}
			else
			{
				character.ActivateAction(true);
				this.bActionPressed = true;
			}
		}
		if (this.ForceRelease() && this.bActionPressed)
		{
			character.ActivateAction(false);
			this.bActionPressed = false;
		}
	}
}
