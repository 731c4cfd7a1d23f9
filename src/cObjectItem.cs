/*
 * A drop from the "Item" pool (the combo break scatters them at the hero). It pops up from where it
 * is placed, falls back to that height and waits there; after CollectDelay the hero takes it like
 * a prop. It goes back to the pool when taken or after LifeTime seconds.
 */
using UnityEngine;

public class cObjectItem : cActorBase
{
	public float CollectDelay = 0.6f;
	public float LifeTime = 6f;

	private const float GRAVITY = -9.81f;

	public GameTBL.cPropsData Info { get; private set; }

	private bool bGained;
	private bool bPlaced;
	private bool bLanded;
	private float GroundY;
	private float Delay;
	private Vector2 Velocity;

	public override void StartObjectPool()
	{
		base.StartObjectPool();

		IsDead = false;
		bDeadBegin = false;
		bGained = false;
		bPlaced = false;
		bLanded = false;
		Spawn = true;
		if (BaseCollider)
			BaseCollider.enabled = true;

		Delay = CollectDelay;
		Velocity = new Vector2(Random.Range(-1.5f, 2.5f), Random.Range(2.5f, 4.5f));
		SetLifeSpawn(LifeTime);
	}

	public void SetProps(GameTBL.cPropsData Data)
	{
		Info = Data;
		if (Data == null)
			return;

		ActorIndex = Data.Index;
		SetSpriteRender("Item", Data.Sprite);
		if (Data.Scale > 0f)
			SetScale(Data.Scale);
	}

	protected override void Update()
	{
		base.Update();

		if (bGained)
			return;

		// The spawner places the item after SetProps; it lands back at that height.
		if (!bPlaced)
		{
			bPlaced = true;
			GroundY = transform.position.y;
		}

		if (Delay > 0f)
			Delay -= Time.deltaTime;

		if (!bLanded)
		{
			Velocity.y += GRAVITY * Time.deltaTime;
			Vector3 Pos = transform.position + (Vector3)(Velocity * Time.deltaTime);
			if (Pos.y <= GroundY && Velocity.y < 0f)
			{
				Pos.y = GroundY;
				bLanded = true;
			}
			transform.position = Pos;
		}
	}

	public void HeroCollision(cUnitHero Hero)
	{
		if (bGained || Delay > 0f || Info == null)
			return;

		bGained = true;
		cProps.GainProps(Info, Hero, GetCenterPosition());

		BeginDestroy();
	}
}
