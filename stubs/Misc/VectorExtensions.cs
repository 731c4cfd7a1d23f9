// Stand-in for the Vector3.xy() extension that ships with the PixelPerfectCamera package (not
// available here); PixelSnap calls it. Global namespace, as the caller has no using directives.
using UnityEngine;

public static class VectorExtensions
{
    /// <summary>The x and y of the vector.</summary>
    public static Vector2 xy(this Vector3 v)
    {
        return new Vector2(v.x, v.y);
    }
}
