/*
 * On Awake, sizes a BoxCollider2D on the same object to the bounds of its sprite.
 */
using UnityEngine;

public class cScreenFix : MonoBehaviour 
{
	
	//--------------------------------------------------------------
	void Awake()
	{
		SpriteRenderer pSprite = gameObject.GetComponent<SpriteRenderer>();

		if( pSprite != null )
		{			
			float fScaleWidth	= GameDefine.Define.RESOLUTION_CALC_WIDTH / Screen.width;
			float fScaleHeight	= GameDefine.Define.RESOLUTION_CALC_HEIGHT / Screen.height;

			int iWidth	= (int)(Screen.width * fScaleWidth);
			int iHeight = (int)(Screen.height * fScaleHeight);

			float fSpriteWidth  = pSprite.sprite.bounds.size.x;
			float fSpriteHeight = pSprite.sprite.bounds.size.y;

			// Each side is raised to at least 1, so a sprite 0.5 wide gets a collider 1 wide.
			if(fSpriteWidth <= 1.0f)
				fSpriteWidth = 1.0f;

			if(fSpriteHeight <= 1.0f)
				fSpriteHeight = 1.0f;

			BoxCollider2D pBox = gameObject.GetComponent<BoxCollider2D>();
			if(pBox != null)
			{
				pBox.size = new Vector2(fSpriteWidth, fSpriteHeight);
			}
		}
	}
}
