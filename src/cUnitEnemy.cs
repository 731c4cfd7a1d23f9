/*
 * An enemy placed on a road (its inspector Index is the Enemy table row) or spawned by the map tool
 * (SetInfo). It faces the hero (left) and wakes when the hero comes within WakeRange; then its
 * table action runs as a queued state: Jumper hops whenever it is on the ground, Launch fires its
 * projectile row. Its trigger collider is what the hero touches. It has no rigid body: a jump is a
 * simple rise and fall back to the height it stood at. DoDamage takes one health; at zero the enemy
 * plays its DieEffect and leaves the road.
 */
using UnityEngine;

public class cUnitEnemy : cUnitBase
{
	// The enemy starts acting when the hero is this close (world units along x).
	public float WakeRange = 12f;

	private const float GRAVITY = -9.81f;

	public GameTBL.cEnemyData Info { get; private set; }

	public bool IsAlive
	{
		get { return !bDeadBegin && !IsDead; }
	}

	private int Health;
	private bool bAwake;
	private bool bGroundSaved;
	private float GroundY;
	private float VelocityY;
	private string ActionStateName = string.Empty;

	protected override void Awake()
	{
		base.Awake();

		bGrounded = true;
	}

	protected override void Start()
	{
		base.Start();

		if (Info == null)
			SetInfo(ActorIndex);
	}

	public override void SetInfo(int EnemyIndex)
	{
		base.SetInfo(EnemyIndex);

		Info = TableManager.EnemyTable.FindData(EnemyIndex);
		if (Info == null)
		{
			GameConsole.CLog.LogError("cEnemyData Nullptr " + EnemyIndex.ToString());
			return;
		}

		Health = Mathf.Max(1, Info.Health);
		SetScale(Info.Scale);
		DefaultScale = transform.localScale;

		InitializeAnimation();
		SetDirection(eDirection.Left);
		UpdateStatus(eUnitStatus.Idle);

		if (ActionStateName.Length > 0)
			StateQueue.ReleaseState(ActionStateName);

		switch ((eActionType)Info.ActionID)
		{
			case eActionType.Jumper: StateQueue.AddStateActor<cActionJumper>(true); ActionStateName = "ActionJumper"; break;
			case eActionType.Launch: StateQueue.AddStateActor<cActionLaunch>(true); ActionStateName = "ActionLaunch"; break;
			default: ActionStateName = string.Empty; break;
		}

		bAwake = false;
	}

	protected override void Update()
	{
		base.Update();

		if (!IsAlive || Info == null)
			return;

		if (!bGroundSaved)
		{
			bGroundSaved = true;
			GroundY = transform.localPosition.y;
		}

		// Wake up once the hero is near; the action state runs from then on.
		if (!bAwake && ActionStateName.Length > 0)
		{
			float Distance = transform.position.x - noMonoSingleton<GameManager>.Instance.RunnerPos.x;
			if (Distance < WakeRange && Distance > -WakeRange)
			{
				bAwake = true;
				StateQueue.PushState(ActionStateName);
			}
		}

		if (!bGrounded)
		{
			VelocityY += GRAVITY * Time.deltaTime;

			Vector3 Pos = transform.localPosition;
			Pos.y += VelocityY * Time.deltaTime;
			if (Pos.y <= GroundY && VelocityY < 0f)
			{
				Pos.y = GroundY;
				VelocityY = 0f;
				bGrounded = true;
				UpdateStatus(eUnitStatus.Idle);
			}
			transform.localPosition = Pos;
		}
	}

	public override void UpdateStatus(eUnitStatus Status)
	{
		// A jump request lifts a grounded enemy with its row's jump force.
		if (Status == eUnitStatus.Jump)
		{
			if (!bGrounded || Info == null || Info.Jumping <= 0f)
				return;

			bGrounded = false;
			VelocityY = Info.Jumping;
		}

		base.UpdateStatus(Status);
	}

	// One hit from the hero; true when it killed the enemy.
	public bool DoDamage(int Damage = 1)
	{
		if (!IsAlive)
			return false;

		Health -= Damage;
		if (Health > 0)
		{
			Spawn = false;
			return false;
		}

		DeadBegin();
		return true;
	}

	public override void DeadBegin()
	{
		if (bDeadBegin)
			return;

		base.DeadBegin();

		UpdateStatus(eUnitStatus.Die);
		StateQueue.ClearState();

		if (Info != null)
			ObjectManager.SpawnParticle(Info.DieEffect, GetCenterPosition());

		// Road children are not released by the object manager, so the enemy also hides itself.
		IsDead = true;
		gameObject.SetActive(false);
	}

	public override void Reset()
	{
		base.Reset();

		// Back on the ground it was placed on.
		if (bGroundSaved)
		{
			Vector3 Pos = transform.localPosition;
			Pos.y = GroundY;
			transform.localPosition = Pos;
		}
		VelocityY = 0f;
		bGrounded = true;
	}
}
