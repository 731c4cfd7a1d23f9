/*
 * The runner. It runs right at GameManager's NowSpeed (RunVelocity world units per second at speed
 * 1), jumps on request up to its hero's JumpCount times before landing, and finds ground, wall and
 * ceiling with short line casts against solid colliders of GroundLayer. Its class (Flash, Ranger,
 * Jumper, Helper) is an action state in its state queue, and buffs are queued states too. Touching
 * an enemy, projectile or misc object asks the class state how the hit resolves; pick-ups go to the
 * prop or item touched. Damage only lands while the run is on and the hero is not blinking; a
 * Shield buff absorbs it first. At zero health (or below the dead zone) the hero stops, stores
 * DEAD_POSITION and moves the level to "BDead"; RunnerRespawn revives it by clearing IsDead.
 */
using UnityEngine;

public class cUnitHero : cUnitBase
{
	// Start of the run (set by GameManager.RunnerSpawn) and the place of the last death.
	public static Vector3 SPAWN_POSITION;
	public static Vector3 DEAD_POSITION;

	// World units per second at NowSpeed 1.
	public float RunVelocity = 4f;

	// Layer of the solid ground the line casts look for.
	public string GroundLayer = "Default";

	private const float KNOCKBACK_TIME = 0.3f;
	private const float CAST_MARGIN = 0.08f;

	// State names of the buffs, in eBuffType order (Shield .. Jumper).
	private static readonly string[] BuffStateNames = new string[]
	{
		"BuffShield", "BuffTransparent", "BuffStarBoost", "BuffGoldBoost",
		"BuffMoveBoost", "BuffMagnet", "BuffIncreaseTime", "BuffJumper",
	};

	public GameTBL.cHeroData Info { get; private set; }
	public float Speed { get; set; }
	public float JumpForce { get; set; }
	public int JumpNow { get; private set; }
	public bool bWall { get; private set; }
	public bool bCeiling { get; private set; }

	private float KnockbackTime;
	private string ClassStateName = string.Empty;

	protected override void Awake()
	{
		base.Awake();

		StateQueue.AddStateActor<cBuffShield>();
		StateQueue.AddStateActor<cBuffTransparent>();
		StateQueue.AddStateActor<cBuffStarBoost>();
		StateQueue.AddStateActor<cBuffGoldBoost>();
		StateQueue.AddStateActor<cBuffMoveBoost>();
		StateQueue.AddStateActor<cBuffMagnet>();
		StateQueue.AddStateActor<cBuffIncreaseTime>();
		StateQueue.AddStateActor<cBuffJumper>();

		SetInfo(ActorIndex);
	}

	protected override void Update()
	{
		base.Update();

		if (bDeadBegin || Info == null || Physics == null)
			return;

		CheckBounds();

		if (bGrounded && Physics.velocity.y <= 0.01f)
			JumpNow = 0;

		if (transform.position.y < GameDefine.Define.UNIT_DEADZONE_POSY && IsRunning())
		{
			// Falling out of the world costs all remaining health.
			GameManager Manager = noMonoSingleton<GameManager>.Instance;
			Manager.AddHealthPoint((short)-Manager.HealthPoint);
			return;
		}

		UpdateStatus(bGrounded ? eUnitStatus.Run : eUnitStatus.Jump);
	}

	// The run speed is applied after every Update, so states that set the whole velocity
	// (DirAddForce) only change its vertical part.
	private void LateUpdate()
	{
		if (bDeadBegin || Info == null || Physics == null)
			return;

		if (KnockbackTime > 0f)
		{
			KnockbackTime -= Time.deltaTime;
			return;
		}

		Vector2 Velocity = Physics.velocity;
		Velocity.x = DirNormal.x * noMonoSingleton<GameManager>.Instance.NowSpeed * RunVelocity;
		Physics.velocity = Velocity;
	}

	#region Info
	public override void SetInfo(int Index)
	{
		GameTBL.cHeroData NewInfo = TableManager.HeroTable.FindData(Index);
		if (NewInfo == null)
		{
			GameConsole.CLog.LogError("cHeroData Nullptr " + Index.ToString());
			return;
		}

		// The old class ends while the old row is still current.
		bool bChanged = Info != null;
		if (ClassStateName.Length > 0)
			StateQueue.ReleaseState(ClassStateName);

		Info = NewInfo;
		base.SetInfo(Index);

		Speed = Info.Move;
		JumpForce = Info.Jumping;

		SetScale(Info.Scale);

		SkinIndex = GameData.Container.Costume.GetEquiped(Info.Style);
		InitializeAnimation();

		switch ((eRunnerStyle)Info.Style)
		{
			case eRunnerStyle.Ranger: StateQueue.AddStateActor<cHeroRanger>(true); ClassStateName = "HeroRanger"; break;
			case eRunnerStyle.Jumper: StateQueue.AddStateActor<cHeroJumper>(true); ClassStateName = "HeroJumper"; break;
			case eRunnerStyle.Helper: StateQueue.AddStateActor<cHeroHelper>(true); ClassStateName = "HeroHelper"; break;
			default: StateQueue.AddStateActor<cHeroFlash>(true); ClassStateName = "HeroFlash"; break;
		}
		StateQueue.PushState(ClassStateName);

		if (bChanged)
		{
			// The new class runs at its own speed (Flash's state sets its boost itself).
			GameManager Manager = noMonoSingleton<GameManager>.Instance;
			if ((eRunnerStyle)Info.Style != eRunnerStyle.Flash)
				Manager.SetUpdateRunningSpeed(Speed);
			if (Manager.OnChangedRunner != null)
				Manager.OnChangedRunner(Info.Style);
		}
	}

	public override void ResetScale()
	{
		// The hero's own size comes from its row; SetScale (the Helper's shrink) leaves it alone.
		if (Info != null)
			DefaultScale = Vector3.one * Info.Scale;

		base.ResetScale();
	}
	#endregion

	#region Actions
	public void BeginAction()
	{
		StateQueue.BeginAction();
	}

	public void ActivateAction(bool bActivate)
	{
		if (bDeadBegin && bActivate)
			return;

		StateQueue.ActivateAction(bActivate);
	}

	public bool IsAJump()
	{
		return Info != null && !bDeadBegin && Info.Jumping > 0f && JumpNow < Info.JumpCount;
	}

	public void JumpBegin()
	{
		if (!IsAJump() || Physics == null)
			return;

		++JumpNow;

		Vector2 Velocity = Physics.velocity;
		Velocity.y = JumpForce;
		Physics.velocity = Velocity;

		if (JumpNow > 1)
			ObjectManager.SpawnParticle("AirExplodeFX", transform.position);

		UpdateStatus(eUnitStatus.Jump);
		AudioPlayer.PlaySfx("Jump");

		noMonoSingleton<GameManager>.Instance.SetScore(eGameScore.Jump);
	}

	public void IncreaseBuff(eBuffType TypeID, float EndedTime)
	{
		int Slot = (int)TypeID;
		if (Slot < 0 || Slot >= BuffStateNames.Length)
			return;

		string StateName = BuffStateNames[Slot];
		if (InState(StateName))
		{
			// Gaining a running buff again restarts its time.
			StateQueue.GetState<cStateChar>(StateName).SetEnd(EndedTime);

			GameManager Manager = noMonoSingleton<GameManager>.Instance;
			if (Manager.IncreaseOnChangedBuff != null)
				Manager.IncreaseOnChangedBuff(Slot, EndedTime);
		}
		else
		{
			StateQueue.PushState(StateName, EndedTime);
		}
	}

	public void ClearStateStateMachine()
	{
		StateQueue.ClearState();
		ClassStateName = string.Empty;
	}
	#endregion

	#region Hit And Dead
	// Hits count only while the run is on.
	private bool IsRunning()
	{
		cStateBase Cur = noMonoSingleton<LevelManager>.Instance.GetCurState<cStateBase>();
		return Cur is cBRunning || Cur is cBTeach;
	}

	private void TakeHit(bool bTrap)
	{
		if (bDeadBegin || !SpawnComplete || !IsRunning())
			return;

		if (InState("BuffShield"))
		{
			// Ending the shield plays its block and blink.
			StateQueue.ReleaseState("BuffShield");
			return;
		}

		if (bTrap)
			AudioPlayer.PlaySfxAtPoint("TakeTrap", Center.position);

		noMonoSingleton<GameManager>.Instance.DoHitHero();
	}

	public void DoHitTrap()
	{
		TakeHit(true);
	}

	public void DoKnockback(float Power)
	{
		if (bDeadBegin || Physics == null)
			return;

		Physics.velocity = new Vector2(-DirNormal.x * Power, Power);
		KnockbackTime = KNOCKBACK_TIME;
	}

	private void HitByEnemy(cUnitEnemy Enemy)
	{
		eDoHitType HitType = StateQueue.DoHit();
		if (HitType == eDoHitType.Hit)
		{
			TakeHit(false);
		}
		else if (HitType == eDoHitType.TargetHit)
		{
			if (Enemy.DoDamage())
			{
				noMonoSingleton<GameManager>.Instance.SetScore(eGameScore.KillCount);
				noMonoSingleton<GameManager>.Instance.AddCombo();
			}
		}
	}

	private void HitByProjectile(cProjectile Proj)
	{
		// None means the hit was blocked; Hit and TargetHit (the projectile reached its target) land.
		eDoHitType HitType = StateQueue.DoHitProj();
		Proj.HitTarget();

		if (HitType != eDoHitType.None)
			TakeHit(false);
	}

	public override void DeadBegin()
	{
		if (bDeadBegin)
			return;

		base.DeadBegin();

		DEAD_POSITION = transform.position;

		StateQueue.ActivateAction(false);
		for (int i = 0; i < BuffStateNames.Length; ++i)
		{
			if (InState(BuffStateNames[i]))
				StateQueue.ReleaseState(BuffStateNames[i]);
		}

		if (Physics != null)
		{
			Physics.velocity = Vector2.zero;
			Physics.isKinematic = true;
		}

		UpdateStatus(eUnitStatus.Die);
		AudioPlayer.PlaySfxAtPoint("Death", Center.position);

		noMonoSingleton<LevelManager>.Instance.ChangeState("BDead");
	}

	public override bool IsDead
	{
		get { return base.IsDead; }
		set
		{
			base.IsDead = value;

			// RunnerRespawn brings the hero back by clearing IsDead.
			if (!value && bDeadBegin)
				Revive();
		}
	}

	private void Revive()
	{
		bDeadBegin = false;

		if (BaseCollider)
			BaseCollider.enabled = true;

		if (Physics != null)
		{
			Physics.isKinematic = false;
			Physics.velocity = Vector2.zero;
		}

		JumpNow = 0;
		KnockbackTime = 0f;
		ResetScale();
		UpdateStatus(eUnitStatus.Run);
	}
	#endregion

	#region Physics
	private void CheckBounds()
	{
		Vector2 Half = new Vector2(0.25f, 0.25f);
		Vector2 Offset = Vector2.zero;
		BoxCollider2D Box = BaseCollider as BoxCollider2D;
		if (Box != null)
		{
			Half = new Vector2(Box.size.x * Mathf.Abs(transform.lossyScale.x), Box.size.y * Mathf.Abs(transform.lossyScale.y)) * 0.5f;
			Offset = new Vector2(Box.offset.x * transform.lossyScale.x, Box.offset.y * transform.lossyScale.y);
		}

		Vector2 Mid = (Vector2)transform.position + Offset;
		Vector2 Forward = new Vector2(DirNormal.x >= 0f ? 1f : -1f, 0f);

		// Ground under either foot, a wall ahead at knee height, a ceiling over the head.
		Vector2 Foot = Vector2.down * (Half.y + CAST_MARGIN);
		bGrounded = CheckSolid(Mid + Vector2.left * Half.x * 0.9f, Mid + Vector2.left * Half.x * 0.9f + Foot, GroundLayer)
			|| CheckSolid(Mid + Vector2.right * Half.x * 0.9f, Mid + Vector2.right * Half.x * 0.9f + Foot, GroundLayer);

		Vector2 Knee = Mid + Vector2.down * Half.y * 0.5f;
		bWall = CheckSolid(Knee, Knee + Forward * (Half.x + CAST_MARGIN), GroundLayer);

		bCeiling = CheckSolid(Mid, Mid + Vector2.up * (Half.y + CAST_MARGIN), GroundLayer);
	}

	private void OnTriggerEnter2D(Collider2D Coll)
	{
		OnTouch(Coll, true);
	}

	private void OnTriggerStay2D(Collider2D Coll)
	{
		OnTouch(Coll, false);
	}

	private void OnCollisionEnter2D(Collision2D Coll)
	{
		OnTouch(Coll.collider, true);
	}

	private void OnTouch(Collider2D Coll, bool bEnter)
	{
		if (bDeadBegin || Coll == null)
			return;

		// Pick-ups are taken while touching; hits happen once, on contact.
		if (Coll.CompareTag(GameDefine.GameTagByName.PROP))
		{
			cProps Prop = Coll.GetComponent<cProps>();
			if (Prop) Prop.HeroCollision(this);
		}
		else if (Coll.CompareTag(GameDefine.GameTagByName.ITEM))
		{
			cObjectItem Item = Coll.GetComponent<cObjectItem>();
			if (Item) Item.HeroCollision(this);
		}
		else if (!bEnter)
		{
			return;
		}
		else if (Coll.CompareTag(GameDefine.GameTagByName.ENEMY))
		{
			cUnitEnemy Enemy = Coll.GetComponent<cUnitEnemy>();
			if (Enemy && Enemy.IsAlive) HitByEnemy(Enemy);
		}
		else if (Coll.CompareTag(GameDefine.GameTagByName.PROJECTILE))
		{
			cProjectile Proj = Coll.GetComponent<cProjectile>();
			if (Proj && Proj.IsFlying && Proj.SpawnerTag != tag) HitByProjectile(Proj);
		}
		else if (Coll.CompareTag(GameDefine.GameTagByName.MISC))
		{
			cMisc Misc = Coll.GetComponent<cMisc>();
			if (Misc) Misc.HeroCollision(this);
		}
	}
	#endregion
}
