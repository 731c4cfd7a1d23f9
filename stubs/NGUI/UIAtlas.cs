// Stand-in for NGUI's UIAtlas and UISpriteData (NGUI is not available here). Art is missing: an atlas
// is a prefab whose root holds UIAtlas{spriteNames=[a|b|c]}, the names of the sprites it contains.
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class UISpriteData
{
    public string name = "Sprite";
    public int width = 0;
    public int height = 0;

    public UISpriteData() { }

    public UISpriteData(string name)
    {
        this.name = name;
    }
}

public class UIAtlas : MonoBehaviour
{
    /// <summary>The names of the sprites in this atlas.</summary>
    public List<string> spriteNames = new List<string>();

    [NonSerialized] List<UISpriteData> mSprites;

    /// <summary>One UISpriteData per name (sizes unknown: 0).</summary>
    public List<UISpriteData> spriteList
    {
        get
        {
            if (mSprites == null || mSprites.Count != spriteNames.Count)
            {
                mSprites = new List<UISpriteData>();
                foreach (string n in spriteNames)
                    mSprites.Add(new UISpriteData(n));
            }
            return mSprites;
        }
    }

    /// <summary>The sprite with this exact name, or null when the atlas has none.</summary>
    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name))
            return null;
        foreach (UISpriteData sp in spriteList)
            if (sp.name == name)
                return sp;
        return null;
    }
}
