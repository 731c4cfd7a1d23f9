// Stand-in for NGUI's UIBasicSprite, UISprite and UITexture (NGUI is not available here): they keep
// the sprite name, atlas, texture, fill type and amount. Nothing is drawn.
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
    public enum Type
    {
        Simple,
        Sliced,
        Tiled,
        Filled,
        Advanced,
    }

    [SerializeField] protected Type mType = Type.Simple;
    [SerializeField] protected float mFillAmount = 1f;

    public virtual Type type
    {
        get { return mType; }
        set { mType = value; }
    }

    /// <summary>How much of a Filled sprite shows, 0 to 1.</summary>
    public float fillAmount
    {
        get { return mFillAmount; }
        set { mFillAmount = Mathf.Clamp01(value); }
    }
}

public class UISprite : UIBasicSprite
{
    [SerializeField] UIAtlas mAtlas;
    [SerializeField] string mSpriteName;

    public UIAtlas atlas
    {
        get { return mAtlas; }
        set
        {
            if (mAtlas == value)
                return;
            mAtlas = value;
            // A sprite with no name takes the atlas's first sprite, as in NGUI.
            if (mAtlas != null && string.IsNullOrEmpty(mSpriteName) && mAtlas.spriteList.Count > 0)
                mSpriteName = mAtlas.spriteList[0].name;
        }
    }

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }

    /// <summary>The atlas entry for the current sprite name, or null.</summary>
    public UISpriteData GetAtlasSprite()
    {
        return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null;
    }

    /// <summary>Also takes the sprite's size from the atlas for simple and filled sprites, when the atlas gives one.</summary>
    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        if (mType != Type.Simple && mType != Type.Filled)
            return;
        UISpriteData sp = GetAtlasSprite();
        if (sp == null || sp.width <= 0 || sp.height <= 0)
            return;
        int x = sp.width, y = sp.height;
        if ((x & 1) == 1) ++x;
        if ((y & 1) == 1) ++y;
        width = x;
        height = y;
    }
}

public class UITexture : UIBasicSprite
{
}
