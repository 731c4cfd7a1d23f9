/*
 * Transparency buff: while active the owning hero is drawn at 0.35 alpha on the transparent layer
 * with Spawn set true, both reapplied every update; ending it clears Spawn and moves the hero back
 * to the unit layer.
 */
using UnityEngine;

public class cBuffTransparent : cBuffState
{
	private readonly int LAYER_TO_TRANSPARENT;
	private readonly int LAYER_TO_UNIT;
	
	private const float DEF_TRANS_ALPHA = 0.35f;

	public cBuffTransparent()
	{
		BUFFID = (int)eBuffType.Transparent;
		// NameToLayer gives -1 when a layer name is not defined.
		LAYER_TO_TRANSPARENT = LayerMask.NameToLayer(GameDefine.GameLayerByName.TRANSPARENT);
		LAYER_TO_UNIT = LayerMask.NameToLayer(GameDefine.GameLayerByName.UNIT);
	}

	public override void BeginState()
	{
		base.BeginState();

		cUnitHero Owner = GetOwner<cUnitHero>();
		
		Owner.SetSpriteAlpha(DEF_TRANS_ALPHA);
		Owner.gameObject.layer = LAYER_TO_TRANSPARENT;
	}
	
	public override void Update (float DeltaTime)
	{
		base.Update (DeltaTime);
		
		cUnitHero Owner = GetOwner<cUnitHero>();
		
		Owner.Spawn = true;
		Owner.SetSpriteAlpha(DEF_TRANS_ALPHA);
	}
	
	public override void EndState()
	{
		base.EndState();
		
		cUnitHero Owner = GetOwner<cUnitHero>();
		
		Owner.Spawn = false;
		Owner.gameObject.layer = LAYER_TO_UNIT;
	}
}
