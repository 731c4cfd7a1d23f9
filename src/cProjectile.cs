/*
 * A shot from the pools "Projectile/Projectile" and "Projectile/ProjCannon". The spawner sets its
 * position and rotation, SpawnerTag and HitParticle, then SetInfo with the projectile row of the
 * spawner and the FProjectileData made from it. It flies along its own right vector at Speed,
 * spins when bRot is set, and returns to its pool after Destroyer seconds or when it hits: the
 * hero calls HitTarget, solid ground stops it by itself.
 */
using UnityEngine;

public class cProjectile : cActorBase
{
	public struct FProjectileData
	{
		public string Sprite;
		public float Scale;
		public float BoxRange;
		public float Destroyer;
		public float Speed;
		public bool bRot;

		public FProjectileData(string InSprite, float InScale, float InBoxRange, float InDestroyer, float InSpeed, bool InRot)
		{
			Sprite = InSprite;
			Scale = InScale;
			BoxRange = InBoxRange;
			Destroyer = InDestroyer;
			Speed = InSpeed;
			bRot = InRot;
		}
	}

	// Degrees per second of the spin of a rotating shot.
	public float SpinSpeed = 720f;

	public string SpawnerTag { get; set; }
	public string HitParticle { get; set; }

	public GameTBL.cProjectileData Info { get; private set; }

	public bool IsFlying
	{
		get { return !IsDead && !bDeadBegin; }
	}

	private FProjectileData Data;
	private Vector3 FlyDirection = Vector3.right;
	private Transform SpriteTransform;

	protected override void Awake()
	{
		base.Awake();

		SpriteTransform = BaseRenderer != null ? BaseRenderer.transform : transform;
	}

	public override void StartObjectPool()
	{
		base.StartObjectPool();

		IsDead = false;
		bDeadBegin = false;
		Spawn = true;
		if (BaseCollider)
			BaseCollider.enabled = true;
	}

	public override void SetInfo(int Index)
	{
		base.SetInfo(Index);

		Info = TableManager.ProjectileTable.FindData(Index);
	}

	public void SetInfo(FProjectileData InData)
	{
		Data = InData;

		SetSpriteRender("Proj", Data.Sprite);
		SetScale(Data.Scale > 0f ? Data.Scale : 1f);

		BoxCollider2D Box = BaseCollider as BoxCollider2D;
		if (Box != null && Data.BoxRange > 0f)
			Box.size = Vector2.one * Data.BoxRange;
		CircleCollider2D Circle = BaseCollider as CircleCollider2D;
		if (Circle != null && Data.BoxRange > 0f)
			Circle.radius = Data.BoxRange * 0.5f;

		// The direction is fixed at launch; the sprite may spin.
		FlyDirection = transform.right;
		if (SpriteTransform != transform)
			SpriteTransform.localRotation = Quaternion.identity;

		if (Data.Destroyer > 0f)
			SetLifeSpawn(Data.Destroyer);
	}

	protected override void Update()
	{
		base.Update();

		if (!IsFlying)
			return;

		transform.position += FlyDirection * Data.Speed * Time.deltaTime;

		if (Data.bRot)
			SpriteTransform.Rotate(new Vector3(0f, 0f, SpinSpeed * Time.deltaTime));
	}

	private void OnTriggerEnter2D(Collider2D Coll)
	{
		if (IsFlying && Coll != null && Coll.CompareTag(GameDefine.GameTagByName.FLOOR))
			HitTarget();
	}

	// The shot ends where it is, with its hit effect and sound.
	public void HitTarget()
	{
		if (!IsFlying)
			return;

		bDeadBegin = true;
		ObjectManager.SpawnParticle(HitParticle, transform.position);
		if (Info != null)
			AudioPlayer.PlaySfxAtPoint(Info.HitAudio, transform.position);

		BeginDestroy();
	}
}
