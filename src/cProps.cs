/*
 * A pick-up placed on a road (its inspector Index is the Props table row) or loaded by the map tool
 * (SetInfo). The hero takes it on touch: GameManager.GainProps counts it, a box also opens (see
 * GainProps below), the gain and target effects play and the prop leaves the road. A magnet pulls
 * it toward the hero each frame through GameManager.MagnetProp.
 */
using UnityEngine;

public class cProps : cActorBase
{
	public GameTBL.cPropsData Info { get; private set; }

	private bool bMagnet;
	private bool bGained;
	private cParticle MagnetParticle;

	protected override void Start()
	{
		base.Start();

		if (Info == null)
			SetProp(ActorIndex);
	}

	protected override void Update()
	{
		base.Update();

		if (bMagnet && !bGained)
		{
			if (!noMonoSingleton<GameManager>.Instance.MagnetProp(this))
				bMagnet = false;
		}
	}

	private void SetProp(int PropIndex)
	{
		ActorIndex = PropIndex;

		Info = TableManager.PropTable != null ? TableManager.PropTable.FindData(PropIndex) : null;
		if (Info == null)
		{
			GameConsole.CLog.LogError("cPropsData Nullptr " + PropIndex.ToString());
			return;
		}

		SetSpriteRender("Props", Info.Sprite);
		if (Info.Scale > 0f)
			SetScale(Info.Scale);
	}

	public void SetInfo(FPropBinaryInfo BinaryInfo)
	{
		SetProp(BinaryInfo.PropIndex);

		if (BaseRenderer != null)
		{
			BaseRenderer.flipX = BinaryInfo.bFlipX;
			BaseRenderer.flipY = BinaryInfo.bFlipY;
		}
		SetOrderinLayer(BinaryInfo.iOrderinLayer);

		transform.localPosition = BinaryInfo.Pos;
		transform.localEulerAngles = BinaryInfo.Rot;
		transform.localScale = BinaryInfo.Scale;
	}

	public override void Reset()
	{
		base.Reset();

		// Shows its table row again (sprite and size).
		bMagnet = false;
		if (TableManager.PropTable != null)
			SetProp(ActorIndex);
	}

	public void MagnetCollision()
	{
		if (bMagnet || bGained || Info == null)
			return;

		bMagnet = true;
		MagnetParticle = ObjectManager.SpawnParticleAttached(Info.AttachParticle, transform);
	}

	public void HeroCollision(cUnitHero Hero)
	{
		if (bGained || Info == null)
			return;

		bGained = true;
		GainProps(Info, Hero, GetCenterPosition());

		if (MagnetParticle)
			MagnetParticle.BeginDestroy();
		if (BaseCollider)
			BaseCollider.enabled = false;

		// Road children are not released by the object manager, so the prop also hides itself.
		IsDead = true;
		gameObject.SetActive(false);
	}

	// A pick-up reaching the hero: GameManager counts it. A box whose Option names a buff (0-7) gives
	// that buff; a plain box (Option below 0) opens only by spending a key, then gives a random buff
	// with BUFFGainRatio percent and a key with KEYGainRatio percent.
	public static void GainProps(GameTBL.cPropsData Data, cUnitHero Hero, Vector3 Position)
	{
		GameManager Manager = noMonoSingleton<GameManager>.Instance;
		Manager.GainProps(Data);

		if ((ePropType)Data.Type == ePropType.Box)
		{
			if (Data.Option >= 0f)
			{
				Manager.GainBuff(TableManager.BuffTable.FindData((int)Data.Option));
			}
			else if (Manager.CheckKey())
			{
				if (GameHelper.Local.GetProbability(100, (int)Manager.BUFFGainRatio))
				{
					int BuffIndex = Random.Range(0, (int)eBuffType.MAX);
					Manager.GainBuff(TableManager.BuffTable.FindData(BuffIndex));
				}

				if (GameHelper.Local.GetProbability(100, (int)Manager.KEYGainRatio))
					Manager.AddKey(1);

				AudioPlayer.PlaySfxAtPoint("Box", Position);
			}
		}

		ObjectManager.SpawnParticle(Data.GainParticle, Position);
		if (Hero)
			ObjectManager.SpawnParticleAttached(Data.TargetParticle, Hero.Center);
		AudioPlayer.PlaySfxAtPoint(Data.Audio, Position);
	}
}
