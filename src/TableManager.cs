/*
 * Holds the game's data tables and the localized strings read from them. Initialize registers one
 * empty table object per type under a name derived from its type. StartUp hands that dictionary to
 * a DsParser on the Game object. When the parser reports success, LoadDSTable copies each table
 * out of the dictionary into a typed field that the properties expose. Initialize must run before
 * StartUp so the dictionary passed to the parser already holds every table, and the properties and
 * string getters return loaded data only once IsTableLoaded is true.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using GameTBL;
using GameConsole;
using GameParser;

public static class TableManager
{
	private static DsParser Parser = null;
	private static cTBL_Config ConfigTB;
	/// <summary>
	/// Keys are the names derived in LoadTable, such as Config or Hero; once loading succeeds, the
	/// typed fields below point to these same objects.
	/// </summary>
	private static Dictionary<string, cTBL_Base> TableDic = new Dictionary<string, cTBL_Base>();

    private static cTBL_BaseLocaleBasic SystemString;
    private static cTBL_BaseLocaleObject ObjectString;
    private static cTBL_BaseLocaleTeach TeachString;
    private static cTBL_BaseHero HeroTB;
    private static cTBL_BaseEnemy EnemyTB;
    private static cTBL_Costume CosTumeTB;
    private static cTBL_Chapter ChapterTB;
    private static cTBL_Stage StageTB;
    private static cTBL_BaseProjectile ProjectileTB;
    private static cTBL_Collection CollectionTB;
    private static cTBL_BaseShop ShopTB;
    private static cTBL_Mission MissionTB;
    private static cTBL_BaseArtifact ArtifactTB;
    private static cTBL_GameScore GameScoreTB;
    private static cTBL_BaseBuff BuffTB;
    private static cTBL_BaseProps PropTB;
    private static cTBL_Achievement AchievementTB;
    private static cTBL_BaseUnityAds UnityAdsTB;

    /// <summary>
    /// Set only by a successful LoadDSTable and never reset.
    /// </summary>
    private static bool bLoaded = false;

    public static void Initialize()
    {
        // Config is registered first; a later table with the same derived name would be ignored by
        // LoadTable.
        LoadTable(new cTBL_Config());

        LoadTable(new cTBL_BaseLocaleBasic());
        LoadTable(new cTBL_BaseLocaleObject());
        LoadTable(new cTBL_BaseLocaleTeach());

        LoadTable(new cTBL_BaseHero());
        LoadTable(new cTBL_BaseEnemy());
		LoadTable(new cTBL_Costume());
		LoadTable(new cTBL_Chapter());
		LoadTable(new cTBL_Stage());
        LoadTable(new cTBL_BaseProjectile());
        LoadTable(new cTBL_Collection());
        LoadTable(new cTBL_BaseShop());
        LoadTable(new cTBL_Mission());
        LoadTable(new cTBL_BaseArtifact());
        LoadTable(new cTBL_GameScore());

        LoadTable(new cTBL_BaseBuff());
        LoadTable(new cTBL_BaseProps());
        LoadTable(new cTBL_Achievement());
        LoadTable(new cTBL_BaseUnityAds());
    }
    

    public static void StartUp()
    {
        //! Parser는 자신의 애셋번들 읽기를 완료한다
        if (Parser == null)
        {
            // The parser is created at most once and reused by later StartUp calls; it lives on
            // the scene object named Game and is added there if missing.
            GameObject TableObj = GameObject.Find("Game");                                          //! Find Game Object
            Parser = TableObj.GetComponent<DsParser>();                                             //! Found Datasheet

            if (Parser == null)
            {
                Parser = TableObj.AddComponent<DsParser>();                                        //! Add Datasheet
            }
        }

        if(Parser == null)
        {
            GameConsole.CLog.Log("DsParser Null");
        }
        else
        {
            // The callback is set before loading starts so the result reaches LoadDSTable.
            Parser.CallReceive = LoadDSTable;
            Parser.LoadGameTableByWWW(TableDic);
        }
    }

	public static void LoadComplete()
	{
	}

    //! 게임 오브젝트 캐쉬 삭제
    public static void Release()
    {
        // Each table is destroyed and the dictionary emptied, so loading again needs Initialize to
        // register the tables anew.
        foreach(cTBL_Base Table in TableDic.Values)
        {
            Table.Destroy();
        }
        TableDic.Clear();
    }


    public static bool IsTableLoaded()
    {
        // Requires both the parser's own loaded state and a successful LoadDSTable; Parser is
        // dereferenced here, so StartUp must have run first.
        return (Parser.IsLoaded() && bLoaded);
    }

    private static void LoadDSTable(bool bResult)
    {
        // On failure no typed field is set and bLoaded stays false, so IsTableLoaded keeps
        // returning false.
        if(bResult == false)
        {
            return;      
        }

        // Each name must equal the key that LoadTable derived; a mismatched name or a failed
        // as-cast leaves that field null.
        ConfigTB = GetTable("Config") as cTBL_Config;
        
        SystemString = GetTable("LocaleBasic") as cTBL_BaseLocaleBasic;
        ObjectString = GetTable("LocaleObject") as  cTBL_BaseLocaleObject;
        TeachString = GetTable("LocaleTeach") as  cTBL_BaseLocaleTeach;

        HeroTB = GetTable("Hero") as cTBL_BaseHero;
        EnemyTB = GetTable("Enemy") as cTBL_BaseEnemy;
		CosTumeTB = GetTable("Costume") as cTBL_Costume;
		ChapterTB = GetTable("Chapter") as cTBL_Chapter;
		StageTB = GetTable("Stage") as cTBL_Stage;
        ProjectileTB = GetTable("Projectile") as cTBL_BaseProjectile;
        CollectionTB = GetTable("Collection") as cTBL_Collection;
        ShopTB = GetTable("Shop") as cTBL_BaseShop;
        MissionTB = GetTable("Mission") as cTBL_Mission;
        ArtifactTB = GetTable("Artifact") as cTBL_BaseArtifact;
        GameScoreTB = GetTable("GameScore") as cTBL_GameScore;
        BuffTB = GetTable("Buff") as cTBL_BaseBuff;
        PropTB = GetTable("Props") as cTBL_BaseProps;
        AchievementTB = GetTable("Achievement") as cTBL_Achievement;
        UnityAdsTB = GetTable("UnityAds") as cTBL_BaseUnityAds;

        bLoaded = true;
	}

    public static string GetSystemString(int _iKey = 0)
    {
        // Reads the row for the key, then picks the column for the current game language; a
        // missing row or a language outside these four returns the marker NotSystemString, and the
        // two getters below work the same way with their own tables and markers.
        cLocaleBasicData data = SystemString.FindData(_iKey);

        if (data != null)
        {
            switch(GameMode.gameLanguage.ID)
            {
                case GameGlobalGeneral.eGameLanguage.Korea:
                    return data.strKorea;

                case GameGlobalGeneral.eGameLanguage.English:
                    return data.strEnglish;

                case GameGlobalGeneral.eGameLanguage.Japan:
                    return data.strJapan;

                case GameGlobalGeneral.eGameLanguage.China:
                    return data.strChina;
            }
        }

        return "NotSystemString";
    }
    
    public static string GetObjectString(int _iKey = 0)
    {
        cLocaleObjectData data = ObjectString.FindData(_iKey);

        if (data != null)
        {
            switch (GameMode.gameLanguage.ID)
            {
                case GameGlobalGeneral.eGameLanguage.Korea:
                    return data.strKorea;

                case GameGlobalGeneral.eGameLanguage.English:
                    return data.strEnglish;

                case GameGlobalGeneral.eGameLanguage.Japan:
                    return data.strJapan;

                case GameGlobalGeneral.eGameLanguage.China:
                    return data.strChina;
            }
        }
        return "NotObjectString";
    }

    public static string GetTeachString(int _iKey = 0)
    {
        cLocaleTeachData data = TeachString.FindData(_iKey);

        if (data != null)
        {
            switch (GameMode.gameLanguage.ID)
            {
                case GameGlobalGeneral.eGameLanguage.Korea:
                    return data.strKorea;

                case GameGlobalGeneral.eGameLanguage.English:
                    return data.strEnglish;

                case GameGlobalGeneral.eGameLanguage.Japan:
                    return data.strJapan;

                case GameGlobalGeneral.eGameLanguage.China:
                    return data.strChina;
            }
        }
        return "NotTeachString";
    }
	
    //! 테이블 저장하기
	public static void LoadTable(cTBL_Base InTable)
	{
		// By default Object.ToString gives the type's full name including its namespace; a fixed
		// 13-character prefix is cut, or 17 characters when the name contains cTBL_Base, so the
		// extra Base goes too, leaving keys such as Config for cTBL_Config and Hero for
		// cTBL_BaseHero.
		string DataName = InTable.ToString();
        int length = 13;
        if(DataName.Contains("cTBL_Base"))
        {
            length += 4;
        }
        DataName = DataName.Substring(length, DataName.Length - length);

        // Registering the same name twice keeps the first table, and tableKey is set only on the
        // one stored.
        if (TableDic.ContainsKey(DataName) == false)
        {
            TableDic[DataName] = InTable;
            InTable.tableKey = DataName;
        }
	}
	
    //! 테이블 찾기
	public static cTBL_Base GetTable(string FindTableName)
	{
		// Unknown names return null, which the as-casts in LoadDSTable pass on as null fields.
		if(TableDic.ContainsKey(FindTableName) == true)
		{
			return TableDic[FindTableName];
		}

		return null;
	}

    /// <summary>
    /// Like every table property below, this is null until LoadDSTable has run with a successful
    /// result.
    /// </summary>
    public static cTBL_Config ConfigTable
    {
        get
        {
            return ConfigTB;
        }
    }

    public static cTBL_BaseHero HeroTable
    {
        get
        {
            return HeroTB;
        }
    }

    public static cTBL_BaseEnemy EnemyTable
    {
        get
        {
            return EnemyTB;
        }
    }

	public static cTBL_Costume CosTumeTable
	{
		get
		{
			return CosTumeTB;
		}
	}

	public static cTBL_Chapter ChapterTable
	{
		get
		{
			return ChapterTB;
		}
	}
	
	public static cTBL_Stage StageTable
	{
		get
		{
			return StageTB;
		}
	}

    public static cTBL_BaseProjectile ProjectileTable
    {
        get
        {
            return ProjectileTB;
        }
    }

    public static cTBL_Collection CollectionTable
    {
        get
        {
            return CollectionTB;
        }
    }

    public static cTBL_BaseShop ShopTable
    {
        get
        {
            return ShopTB;
        }
    }

    public static cTBL_Mission MissionTable
    {
        get
        {
            return MissionTB;
        }
    }

    public static cTBL_BaseArtifact ArtifactTable
    {
        get
        {
            return ArtifactTB;
        }
    }

    public static cTBL_GameScore GameScoreTable
    {
        get
        {
            return GameScoreTB;
        }
    }

    public static cTBL_BaseBuff BuffTable
    {
        get
        {
            return BuffTB;
        }
    }

    public static cTBL_BaseProps PropTable
    {
        get
        {
            return PropTB;
        }
    }

    public static cTBL_Achievement AchievementTable
    {
        get
        {
            return AchievementTB;
        }
    }

    public static cTBL_BaseUnityAds UnityAdsTable
    {
        get
        {
            return UnityAdsTB;
        }
    }
}
