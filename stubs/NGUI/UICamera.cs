// Stand-in for NGUI's UICamera (NGUI is not available here). There is no ray casting: the host
// touches an object by name through Press/Release, which send NGUI's OnPress/OnClick messages to it.
// A mouse/touch press that comes without a Press call touched nothing and clears the selection.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
    static GameObject sSelected;
    static GameObject sHovered;
    static GameObject sPressed;
    static bool sPendingPress;
    static int sCheckedFrame = -1;

    /// <summary>The camera on this object.</summary>
    public Camera cachedCamera { get { return GetComponent<Camera>(); } }

    /// <summary>The object last pressed (stays selected after the release, as in NGUI); null after a touch on nothing.</summary>
    public static GameObject selectedObject
    {
        get
        {
            CheckPressOnNothing();
            return sSelected;
        }
    }

    /// <summary>
    /// Touches the object: it becomes the selected and hovered object and gets OnPress(true).
    /// Press(null), or an inactive object, is a touch on nothing: it clears the selection.
    /// </summary>
    public static void Press(GameObject go)
    {
        sPendingPress = true;
        if (go == null || !go.activeInHierarchy)
        {
            sSelected = sHovered = sPressed = null;
            return;
        }
        sSelected = go;
        sHovered = go;
        sPressed = go;
        go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Lifts the touch over this object: the pressed object gets OnPress(false), then this object gets
    /// OnClick if it is the one that was pressed (and still active).
    /// </summary>
    public static void Release(GameObject go)
    {
        sPendingPress = false;
        GameObject pressed = sPressed;
        sPressed = null;
        if (pressed != null && pressed.activeInHierarchy)
            pressed.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
        if (go != null && go == pressed && go.activeInHierarchy)
            go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Once per frame: a mouse button or touch that went down this frame without a Press call hit no
    /// widget, so nothing is selected any more.
    /// </summary>
    static void CheckPressOnNothing()
    {
        int frame = Time.frameCount;
        if (frame == sCheckedFrame)
            return;
        sCheckedFrame = frame;
        bool down = Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began);
        if (!down)
            return;
        if (sPendingPress)
        {
            sPendingPress = false;
            return;
        }
        sSelected = sHovered = sPressed = null;
    }

    void Update()
    {
        CheckPressOnNothing();
    }
}
