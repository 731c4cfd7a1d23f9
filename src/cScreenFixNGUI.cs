/*
 * On Awake, sizes whichever of UISprite, UITexture and BoxCollider2D are present on the object to
 * one shared size. That size is derived from the GameDefine calculated resolution and the screen
 * size, plus a margin of 150 on each dimension.
 */
using UnityEngine;

public class cScreenFixNGUI : MonoBehaviour 
{
	
	//--------------------------------------------------------------
	void Awake()
	{
		float fScaleWidth	= GameDefine.Define.RESOLUTION_CALC_WIDTH / Screen.width;
		float fScaleHeight	= GameDefine.Define.RESOLUTION_CALC_HEIGHT / Screen.height;
		
		int iWidth	= (int)(Screen.width * fScaleWidth) + 150;
		int iHeight = (int)(Screen.height * fScaleHeight) + 150;
		
		
		UISprite pSprite = gameObject.GetComponent<UISprite>();

		if( pSprite != null )
		{
			pSprite.width = iWidth;
			pSprite.height = iHeight;
		}

		UITexture pTexture = gameObject.GetComponent<UITexture>();
		
		if( pTexture != null )
		{
			pTexture.width = iWidth;
			pTexture.height = iHeight;
		}

		
		BoxCollider2D pBox = gameObject.GetComponent<BoxCollider2D>();
		if(pBox != null)
		{
			pBox.size = new Vector2(iWidth, iHeight);
		}
	}
}
