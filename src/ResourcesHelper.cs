/*
 * Loads shared UI resources at start-up and serves them by key or by enum index. Initialize fills
 * the stores: sprite sheets split into named sprites, UI atlases grouped under a key, fonts, and
 * textures. Fonts and textures sit in plain lists whose positions serve as eResourceFontID and
 * eResourceTextureID values. The getters only read these stores and return null for a missing key,
 * index or sprite, so they give results only after Initialize has run.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using AssetBundles;
using GameConsole;

public static class ResourcesHelper
{
    #region Atlas / Path
    private const string RootPathByAtlas = "Atlas/";
	private const string RootPathByTexture = "Texture/";
	private const string RootPathBySprite = "Sprite/";
	private const string RootPathByFont = "Font/";
    #endregion

    /// <summary>
    /// One key can hold several atlases, and GetAtlas searches them in load order.
    /// </summary>
    private static Dictionary<string, List<UIAtlas>> AtlasDic = new Dictionary<string, List<UIAtlas>>();

	private static List<Texture2D> TextureList = new List<Texture2D>();

	private static List<Font> FontList = new List<Font>();

    private static Dictionary<string, Dictionary<string, Sprite>> MultispriteList = new Dictionary<string, Dictionary<string, Sprite>>();
    
    private static List<Sprite> SpriteList = new List<Sprite>();
    
    /// <summary>
    /// Order matters for fonts and textures, since each list position is its enum value; a missing
    /// file shifts every later entry down by one, so if Critical fails to load, list position 0
    /// holds Emergency. The method always returns true.
    /// </summary>
    public static bool Initialize()
    {
        #region Atlas
        //! 멀티 스프라이트
        LoadMultiSprite("Item", "Item/Items");
        LoadMultiSprite("Props", "Props/Props");
        LoadMultiSprite("Proj", "Projectile/Proj");

        //! 참조할 Atlas를 하나씩 로드해 캐시한다.
        LoadAtlas("Item", "Items");
        LoadAtlas("Artifact", "Artifact");
        LoadAtlas("Icons", "Icons");
        LoadAtlas("Mission", "Mission");
        LoadAtlas("Pixel", "Pixels");
        #endregion
        
        #region Font
        //! 폰트 Load
        LoadFont("BMJUA_ttf");
        LoadFont("Thrylos");
        LoadFont("editundo");
        #endregion

        #region Texture
        //! Textures, in eResourceTextureID order
        LoadTexture("Critical");
        LoadTexture("Emergency");
        LoadTexture("Point");
        #endregion

        return true;
    }

    //? 아틀라스 리소스를 가공해 아틀라스로 만든 후 리소스 매니저가 로드함
    private static void LoadAtlas(string _key, string _path)
	{
		//! Atlas를 로드한다
        UIAtlas LoadAtlas = Resources.Load<UIAtlas>(ResourcesHelper.RootPathByAtlas + _path);
        if (LoadAtlas)
		{
			if(AtlasDic.ContainsKey(_key) == false)
			{
				//! Atlas리스트가 없으면 초기화
				AtlasDic[_key] = new List<UIAtlas>();
			}

			//! Atlas리스트를 참조한다
			List<UIAtlas> Atlaslist = AtlasDic[_key];

            //! 리스트 내부에 없는 Atlas라면 추가한다
            if (Atlaslist.Contains(LoadAtlas) == false)
            {
                Atlaslist.Add(LoadAtlas);
            }
		}
	}

	private static void LoadTexture(string _path)
	{
		Texture2D texture = Resources.Load<Texture2D>(ResourcesHelper.RootPathByTexture + _path);

        if (texture == null)
        {
            // If nothing is found under Texture/, the same name is tried directly under Resources.
            texture = Resources.Load<Texture2D>(_path);
        }

        if (texture)
        {
            // Duplicates are skipped, so loading the same texture twice does not use a second
            // index.
            if(TextureList.Contains(texture) == false)
            {
                TextureList.Add(texture);
            }
        }
	}
	
	private static bool LoadPath(string _root)
	{
		return true;
	}

    public static void LoadSingleSprite(string Path)
    {
        Sprite[] Finded = LoadSprite(Path);
        // Only the first sprite found under the path is kept.
        if(Finded != null && Finded.Length > 0)
        {
            SpriteList.Add(Finded[0]);
        }
    }
    public static void LoadMultiSprite(string SpriteKey, string Path)
    {
        Sprite[] Finded = LoadSprite(Path);
        if (Finded != null && Finded.Length > 0)
        {
            // Sprites are stored by name under SpriteKey; if two share a name the first is kept,
            // and a path with no sprites creates no key.
            if (!MultispriteList.ContainsKey(SpriteKey))
            {
                //! Atlas리스트가 없으면 초기화
                MultispriteList[SpriteKey] = new Dictionary<string, Sprite>();
            }

            for (int i = 0; i < Finded.Length; i++)
            {
                //! Atlas리스트를 참조한다
                if (false == MultispriteList[SpriteKey].ContainsKey(Finded[i].name))
                {
                    MultispriteList[SpriteKey].Add(Finded[i].name, Finded[i]);
                }
            }
        }
    }

    private static Sprite[] LoadSprite(string Path)
    {
        string FullPath = ResourcesHelper.RootPathBySprite + Path;

        // Resources.LoadAll returns each slice of a sliced sheet as its own sprite, and an empty
        // array when nothing matches.
        Sprite[] FindObj = Resources.LoadAll<Sprite>(FullPath);

        return FindObj;
    }

    private static void LoadFont(string _path)
	{
		Font font = Resources.Load<Font>(ResourcesHelper.RootPathByFont + _path);
		if(font)
		{
            if(FontList.Contains(font) == false)
            {
                FontList.Add(font);
            }
		}
	}

	private static List<UIAtlas> GetAtlasList(string _key)
	{
		if(AtlasDic.ContainsKey(_key))
		{
			return AtlasDic[_key] ;
		}

		return null;
	}

	public static UIAtlas GetAtlas(string _key, string _spriteName)
	{
        List<UIAtlas> list = ResourcesHelper.GetAtlasList(_key);
		if(list != null)
		{
			UIAtlas returnAtlas = null;
            for (int i = 0; i < list.Count; i++)
			{
                // Returns the first atlas under the key that contains the sprite, or null when
                // none does or the key is unknown.
                if(list[i].GetSprite(_spriteName) != null)
                {
                    returnAtlas = list[i];
                    break;
                }
            }

    		return returnAtlas;
		}

		return null;
	}



	public static Texture2D GetTexture(eResourceTextureID _id)
	{
		//! ResourceTextureID는 리스트의 순서대로 작성되어야 한다. - 일반 리소스는 애셋번들로 관리하지 않는다
		if((int)_id < TextureList.Count)
		{
			return TextureList[(int)_id];
		}

		return null;
	}
	
	public static Font GetFont(eResourceFontID _id)
	{
		//! ResourceFontID는 리스트의 순서대로 작성되어야 한다. - 일반 리소스은 애셋번들로 관리하지 않는다
		if((int)_id < FontList.Count)
		{
			return FontList[(int)_id];
		}

		return null;
	}

	public static Font GetDefaultLanguageFont()
	{
        //GameGlobal에서 가져오기
		return GetLanguageFont(GameMode.gameLanguage.ID);
	}

	public static Font GetLanguageFont(GameGlobalGeneral.eGameLanguage eID)
	{
		//LocaleFont를 가져와서 설정하기
		switch(eID)
		{
			// Korean uses the BMJUA font; English and every other language use editundo.
			case GameGlobalGeneral.eGameLanguage.Korea:
				return GetFont(eResourceFontID.Font_BMJUA_ttf);

			case GameGlobalGeneral.eGameLanguage.English:
				return GetFont(eResourceFontID.Font_editundo);
		}

		return GetFont(eResourceFontID.Font_editundo);
	}

	public static Sprite FindSprite(Sprite[] _pList, string _spriteName)
	{
		if(_pList != null)
		{
			for(int i = 0; i < _pList.Length; i++)
			{
				// An exact, case-sensitive name match is required, and the first match wins.
				if(_pList[i].name.CompareTo(_spriteName) == 0)
				{
					return _pList[i];
				}
			}
		}

		return null;
    }

    public static Sprite FindMultiSprite(string FindKey, string SpriteName)
    {
        // Returns null when either the sheet key or the sprite name is unknown.
        if(MultispriteList.ContainsKey(FindKey))
        {
            if (MultispriteList[FindKey].ContainsKey(SpriteName))
            {
                return MultispriteList[FindKey][SpriteName];
            }
        }

        return null;
    }
}
