/*
 * A map segment built from a map binary (cMapCTL keeps two and leapfrogs them). Once the main
 * camera's view has passed its right end, it asks for its next layout through RequestUpdate, once
 * per placement.
 */
using UnityEngine;

public class cObjectMap : GameTools.TileEditor.Tilemap
{
	public eCallbackMapUpdate RequestUpdate;

	private bool bRequested;
	private float RequestedPosX = float.NaN;

	private void LateUpdate()
	{
		// Moving the map re-arms the request.
		if (bRequested && transform.position.x != RequestedPosX)
			bRequested = false;

		Camera View = Camera.main;
		if (bRequested || RequestUpdate == null || View == null)
			return;

		float ViewLeft = View.transform.position.x - View.orthographicSize * View.aspect;
		if (ViewLeft > transform.position.x + MaxPosX)
		{
			bRequested = true;
			RequestedPosX = transform.position.x;
			RequestUpdate(this);
		}
	}
}
