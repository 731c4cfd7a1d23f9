// Stand-in for NGUI's UIAnchor (NGUI is not available here): keeps the camera and side it anchors to.
// Nothing is drawn, so it does not move its object.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
    public Camera uiCamera = null;
}
