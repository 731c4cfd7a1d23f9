/*
 * One ground tile of a map built from the map tool's binary: its sprite (from the sector's sheet),
 * flips, order, local transform and tile kind. Its collider is sized to the sprite.
 */
using UnityEngine;

public class cObjectTile : cActorBase
{
	public eTileType TileID = eTileType.None;

	public void SetInfo(FTileBinaryInfo BinaryInfo)
	{
		TileID = BinaryInfo.TileID;

		SetSpriteRender(MapSetHelper.FindSprite(BinaryInfo.SpriteName));
		if (BaseRenderer != null)
		{
			BaseRenderer.flipX = BinaryInfo.bFlipX;
			BaseRenderer.flipY = BinaryInfo.bFlipY;
		}
		SetOrderinLayer(BinaryInfo.iOrderinLayer);

		transform.localPosition = BinaryInfo.Pos;
		transform.localEulerAngles = BinaryInfo.Rot;
		transform.localScale = BinaryInfo.Scale;

		if (BaseRenderer != null && BaseCollider != null)
			GameHelper.Local.SetBoxSizeBySpriteRender(BaseRenderer, BaseCollider);
	}

	// Unscaled width and height of the tile.
	public override Vector2 GetBoxSize()
	{
		BoxCollider2D Box = BaseCollider as BoxCollider2D;
		if (Box != null)
			return Box.size;

		if (BaseRenderer != null && BaseRenderer.sprite != null)
			return BaseRenderer.sprite.bounds.size;

		return base.GetBoxSize();
	}
}
