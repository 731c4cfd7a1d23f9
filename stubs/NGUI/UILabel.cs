// Stand-in for NGUI's UILabel (NGUI is not available here): keeps its text, font and size. Nothing
// is drawn; the host prints the text.
using UnityEngine;

public class UILabel : UIWidget
{
    [SerializeField] Font mTrueTypeFont;
    [SerializeField] string mText = "";

    /// <summary>Never null: null is kept as "".</summary>
    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    public Font trueTypeFont
    {
        get { return mTrueTypeFont; }
        set { mTrueTypeFont = value; }
    }
}
