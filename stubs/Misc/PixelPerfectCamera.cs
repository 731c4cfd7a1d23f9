// Stand-in for the PixelPerfectCamera component (a third-party camera script, not available here):
// the settings that PixelSnap reads from the rendering camera.
using UnityEngine;

public class PixelPerfectCamera : MonoBehaviour
{
    /// <summary>Snap sprites to the art's pixel grid rather than the screen's.</summary>
    public bool retroSnap = false;

    /// <summary>Art pixels per world unit.</summary>
    public float assetsPixelsPerUnit = 100f;
}
