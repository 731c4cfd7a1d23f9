/// <summary>
/// Snaps sprites to the camera's pixel grid for the render pass, scrolls a looping background, and
/// turns taps into hero jumps or held actions. It also keeps settings, the chapter and a reward
/// deadline in PlayerPrefs, and provides clock-text formatting and random-pick helpers. PixelSnap
/// moves its object just before a camera draws it and restores it afterwards, so gameplay code
/// never sees snapped coordinates. cAIController polls input every frame and drives the cUnitHero
/// on the same GameObject, and cAISwipe overrides how presses map to jumps and actions. SaveData
/// and SaveTimer must have their _INIT methods called before their getters hold loaded values.
/// </summary>
public class PixelSnap : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Cached in Start; null when there is no SpriteRenderer, which leaves the pivot offset at
	/// zero.
	/// </summary>
	private UnityEngine.Sprite sprite;

	/// <summary>
	/// True position saved before snapping so OnRenderObject can put the object back after drawing.
	/// </summary>
	private UnityEngine.Vector3 actualPosition;

	/// <summary>
	/// Set only on frames where a snap happened, so OnRenderObject never restores a stale position.
	/// </summary>
	private bool shouldRestorePosition;

	public PixelSnap()
	{
	}

	private void Start()
	{
		UnityEngine.SpriteRenderer spriteRenderer = base.GetComponent<UnityEngine.SpriteRenderer>();
		if (spriteRenderer != null)
		{
			this.sprite = spriteRenderer.sprite;
		}
		else
		{
			this.sprite = null;
		}
	}

	/// <summary>
	/// Called once for each camera about to draw this object, so the snap follows whichever camera
	/// is rendering.
	/// </summary>
	private void OnWillRenderObject()
	{
		UnityEngine.Camera camera = UnityEngine.Camera.current;
		if (!camera)
		{
			return;
		}
		PixelPerfectCamera pixelPerfectCamera = camera.GetComponent<PixelPerfectCamera>();
		// Snapping goes ahead only when the rendering camera has a PixelPerfectCamera with
		// retroSnap on; otherwise the object draws at its true position.
		bool retroSnap = pixelPerfectCamera != null && pixelPerfectCamera.retroSnap;
		if (!retroSnap)
		{
			return;
		}
		this.shouldRestorePosition = true;
		this.actualPosition = base.transform.position;
		// Screen pixels per world unit: a 1280-pixel-high camera with orthographicSize 5 gives
		// 128, so unitsPerPixel is 1/128 of a unit.
		float screenPixelsPerUnit = camera.pixelHeight / (2f * camera.orthographicSize);
		float unitsPerPixel = 1f / screenPixelsPerUnit;
		UnityEngine.Vector2 cameraPosition = camera.transform.position.xy();
		UnityEngine.Vector2 position = this.actualPosition.xy();
		// Rounding in camera-relative space aligns the object to the camera's pixel grid, not to
		// the world origin.
		UnityEngine.Vector2 offset = position - cameraPosition;
		UnityEngine.Vector2 pixelShift = new UnityEngine.Vector2(0f, 0f);
		// With an odd pixel count the screen centre falls inside a pixel, so the grid on that axis
		// shifts by half a pixel.
		pixelShift.x = ((camera.pixelWidth % 2 != 0) ? 0.5f : 0f);
		pixelShift.y = ((camera.pixelHeight % 2 != 0) ? 0.5f : 0f);
		UnityEngine.Vector2 pivotOffset = new UnityEngine.Vector2(0f, 0f);
		if (this.sprite != null)
		{
			// Keeps only the fractional part of the pivot in texture pixels, so pivot (16.5, 8)
			// gives (0.5, 0) and the texels still land on whole pixels.
			pivotOffset = this.sprite.pivot - new UnityEngine.Vector2(UnityEngine.Mathf.Floor(this.sprite.pivot.x), UnityEngine.Mathf.Floor(this.sprite.pivot.y));
			if (!retroSnap)
			{
				float pivotScale = screenPixelsPerUnit / this.sprite.pixelsPerUnit;
				pivotOffset *= pivotScale;
			}
		}
		if (retroSnap)
		{
			// Rounds to the asset pixel grid; screenPixelsPerAssetPixel is screen pixels per asset
			// pixel, so the half-pixel shift is rescaled into asset pixels.
			float assetsPixelsPerUnit = pixelPerfectCamera.assetsPixelsPerUnit;
			float unitsPerAssetPixel = 1f / assetsPixelsPerUnit;
			float screenPixelsPerAssetPixel = screenPixelsPerUnit / assetsPixelsPerUnit;
			pixelShift.x /= screenPixelsPerAssetPixel;
			pixelShift.y /= screenPixelsPerAssetPixel;
			// With 16 assets pixels per unit, unitsPerAssetPixel is 0.0625; an offset of 1.03 with no
			// shifts gives Round(16.48) = 16, so x becomes 1.0.
			offset.x = (UnityEngine.Mathf.Round(offset.x / unitsPerAssetPixel - pixelShift.x) + pixelShift.x + pivotOffset.x) * unitsPerAssetPixel;
			offset.y = (UnityEngine.Mathf.Round(offset.y / unitsPerAssetPixel - pixelShift.y) + pixelShift.y + pivotOffset.y) * unitsPerAssetPixel;
		}
		else
		{
			offset.x = (UnityEngine.Mathf.Round(offset.x / unitsPerPixel - pixelShift.x) + pixelShift.x + pivotOffset.x) * unitsPerPixel;
			offset.y = (UnityEngine.Mathf.Round(offset.y / unitsPerPixel - pixelShift.y) + pixelShift.y + pivotOffset.y) * unitsPerPixel;
		}
		// Back to world space, keeping the real z so depth ordering is unchanged.
		position = offset + cameraPosition;
		base.transform.position = new UnityEngine.Vector3(position.x, position.y, this.actualPosition.z);
	}

	/// <summary>
	/// Runs after drawing and restores the true position, so movement continues from unsnapped
	/// coordinates.
	/// </summary>
	private void OnRenderObject()
	{
		if (this.shouldRestorePosition)
		{
			this.shouldRestorePosition = false;
			base.transform.position = this.actualPosition;
		}
	}
}
