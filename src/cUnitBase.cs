/*
 * Player or Monster base. A unit is an animated actor with a state queue (its class, action and
 * buff states), a Center transform (effects attach there) and a Front transform (the muzzle).
 * UpdateStatus records what the unit is doing and shows the matching animation.
 */
using UnityEngine;

public abstract class cUnitBase : cUnitAnimation
{
	public Transform Center;
	public Transform Front;

	public bool bGrounded { get; protected set; }

	public eUnitStatus UnitStatus { get; protected set; }

	protected cStateQueue StateQueue;

	protected override void Awake()
	{
		base.Awake();

		if (!Center)
			Center = transform.Find("Center");
		if (!Center)
			Center = transform;

		if (!Front)
			Front = transform.Find("Front");
		if (!Front)
			Front = Center;

		StateQueue = SetOnceComponent<cStateQueue>();
	}

	protected override void Update()
	{
		base.Update();

		UpdateRender();
	}

	public virtual void UpdateStatus(eUnitStatus Status)
	{
		UnitStatus = Status;

		switch (Status)
		{
			case eUnitStatus.Run: UpdateAnimation(eUnitAnimation.Run); break;
			case eUnitStatus.Jump: UpdateAnimation(eUnitAnimation.Jump); break;
			case eUnitStatus.Sliding: UpdateAnimation(eUnitAnimation.Slide); break;
			case eUnitStatus.Attack: UpdateAnimation(eUnitAnimation.Attack); break;
			default: UpdateAnimation(eUnitAnimation.Idle); break;
		}
	}

	public bool InState(string StateName)
	{
		return StateQueue != null && StateQueue.InState(StateName);
	}

	// True when a solid (non-trigger) collider of the given layer lies on the line; triggers on the
	// way (props, traps) do not hide it.
	protected bool CheckSolid(Vector2 Start, Vector2 End, string LayerName)
	{
		Vector2 Line = End - Start;
		RaycastHit2D[] Hits = Physics2D.RaycastAll(Start, Line, Line.magnitude, 1 << LayerMask.NameToLayer(LayerName));
		for (int i = 0; i < Hits.Length; ++i)
		{
			if (Hits[i].collider != null && !Hits[i].collider.isTrigger)
				return true;
		}
		return false;
	}
}
