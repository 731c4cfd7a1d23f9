/*
 * Defines the save records that persist player progress and the containers that hold artifacts and
 * costumes. Each save record's Serialize takes the string-keyed dictionary built by SaveDataBase,
 * adds its own keys, and Deserialize reads the same keys back. Mission progress collects counts
 * until a threshold taken from the mission table is reached, and then Levelup carries any surplus
 * into the next level. DArtifact keeps a running bonus total per artifact type as artifacts are
 * added, and NewArtifact may grant a random artifact the player does not own. DCostume stores one
 * equipped skin per runner style under keys made from "Equip" plus the style name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace GameData
{
	#region SaveData
    // 점수 데이터(TotalPoint, BestPoint)
    [Serializable]
    public class CGameScoreSaveData : SaveDataBase
    {
        public long Total = 0;
        public long Best = 0;

        public override void Reset()
        {
            base.Reset();
            Total = 0;
            Best = 0;
        }
        /// <summary>
        /// The cast requires base.Serialize to return a Dictionary&lt;string, object&gt;, and
        /// Dictionary.Add throws if the base has already used "Total" or "Best".
        /// </summary>
        public override object Serialize()
        {
            Dictionary<string, object> Obj = (Dictionary<string, object>)base.Serialize();
            Obj.Add("Total", Total);
            Obj.Add("Best", Best);
            return Obj;
        }
        public override void Deserialize(object o)
        {
            base.Deserialize(o);
            Total = GameDataFormatter.ParseDic<long>(ref o, "Total");
            Best = GameDataFormatter.ParseDic<long>(ref o, "Best");
        }
    }

    // Mission
    [Serializable]
    public class CMissionSaveData : SaveDataBase
    {
        /// <summary>
        /// A new mission starts at level 1 with no progress, so its first threshold uses the
        /// clamped multiplier of 1.
        /// </summary>
        public CMissionSaveData()
        {
            Level = 1;
            Count = 0;
        }
        public int Level { get; private set; }
        public int Count { get; private set; }

        /// <summary>
        /// The threshold is Need * max(Upgrade * (Level - 1), 1), truncated to int. With Need 10
        /// and Upgrade 1.5: level 1 gives 0, clamped to 1, so 10; level 2 gives 1.5, so 15; level 3
        /// gives 3.0, so 30.
        /// </summary>
        public int GetMaxCount()
        {
            GameTBL.cMissionData CData = TableManager.MissionTable.FindData(ContentIndex);
            float UpgradeValue = (CData.Upgrade * (Level - 1));
            UpgradeValue = Math.Max(UpgradeValue, 1);
            return (int)(CData.Need * UpgradeValue);
        }

        public void AddCount(int InCount)
        {
            // Zero and negative amounts are ignored, so progress never goes down through this
            // call.
            if (InCount > 0) Count += InCount;
        }

        /// <summary>
        /// The current level's threshold is subtracted before Level goes up, because GetMaxCount
        /// depends on Level. Count 13 with threshold 10 leaves Count 3 at level 2.
        /// </summary>
        public void Levelup()
        {
            bContentNew = false;

            Count -= GetMaxCount();
            ++Level;
        }

        /// <summary>
        /// The mission counts as new (ready to level up) once progress reaches the threshold for
        /// its current level.
        /// </summary>
        public override bool IsNew()
        {
            return (Count >= GetMaxCount());
        }

        public override object Serialize()
        {
            Dictionary<string, object> Obj = (Dictionary<string, object>)base.Serialize();
            Obj.Add("Level", Level);
            Obj.Add("Count", Count);
            return Obj;
        }
        public override void Deserialize(object o)
        {
            base.Deserialize(o);
            // A missing key leaves the current value in place. The (int) unbox throws
            // InvalidCastException unless the stored object is a boxed int.
            Dictionary<string, object> Obj = (Dictionary<string, object>)o;
            object Temp = null;
            if (Obj.TryGetValue("Level", out Temp))
                Level = (int)Temp;
            if (Obj.TryGetValue("Count", out Temp))
                Count = (int)Temp;
        }
    }

    [Serializable]
    public class CCollectionSaveData : SaveDataBase
    {

    }
    [Serializable]
    public class CArtifactSaveData : SaveDataBase
    {
        public float Attr = 0f;
    }
    [Serializable]
    public class CChapterSaveData : SaveDataBase
    {
        public CChapterSaveData() { }

        /// <summary>
        /// Chapter data adds no fields of its own, so both overrides pass straight through to the
        /// base.
        /// </summary>
        public override object Serialize()
        {
            return base.Serialize();
        }
        public override void Deserialize(object o)
        {
            base.Deserialize(o);
        }
    }
    [Serializable]
    public class CStageSaveData : SaveDataBase
    {
        public bool bClear = false;

        public CStageSaveData() { }

        public override object Serialize()
        {
            Dictionary<string, object> Obj = (Dictionary<string, object>)base.Serialize();
            Obj.Add("Clear", bClear);
            return Obj;
        }
        public override void Deserialize(object o)
        {
            base.Deserialize(o);
            // If "Clear" is absent, bClear keeps its current value (false on a new object). A
            // stored value that is not a boxed bool throws on the unbox.
            Dictionary<string, object> Obj = (Dictionary<string, object>)o;
            object Temp = null;
            if (Obj.TryGetValue("Clear", out Temp))
                bClear = (bool)Temp;
        }
    }

    [Serializable]
    public class CCostumeSaveData : SaveDataBase
    {
    }

	#endregion SaveData

    #region ProtocolData
    
    [Serializable]
    public class DArtifact : DBase<CArtifactSaveData>
    {
        /// <summary>
        /// Running total of the bonus per artifact type, summed from the artifact table as each
        /// artifact is first added.
        /// </summary>
        private Dictionary<eArtifactType, float> Attrs = new Dictionary<eArtifactType, float>();

		/// <summary>
		/// Seeds every type below MAX with 0 so lookups start from a zero total.
		/// </summary>
		public DArtifact()
		{
            for (int i = 0; i < (int)eArtifactType.MAX; ++i)
            {
                Attrs.Add((eArtifactType)i, 0.0f);
            }
		}

        /// <summary>
        /// Both static overloads read the shared Container.Artifact instance, not the instance they
        /// are called on.
        /// </summary>
        public static float GetAttr(int Type)
        {
            return (Container.Artifact.GetAttribute(Type));
        }

        public static float GetAttr(eArtifactType eID)
        {
            return (Container.Artifact.GetAttribute((int)eID));
        }

        public override void Add(int Index)
        {
            // Ownership is captured before base.Add, because afterwards Contains would report true
            // for a new artifact too.
            bool bOwned = Contains(Index);
            base.Add(Index);

            CArtifactSaveData ArtifactData = Get(Index);
            // Every add marks the entry as new, including one that was already owned.
            ArtifactData.bContentNew = true;

            // An artifact that is already owned (a save loaded again) keeps its bonus counted once.
            if (bOwned)
                return;

            // The bonus type and amount come from this artifact's table row.
            GameTBL.cArtifactData CData = TableManager.ArtifactTable.FindData(Index);
            eArtifactType AttrID = (eArtifactType)CData.Type;
            // After DataReset clears the dictionary, the first artifact of each type takes the Add
            // branch.
            if (Attrs.ContainsKey(AttrID))
            {
                Attrs[AttrID] += CData.Apply;
            }
            else
            {
                Attrs.Add(AttrID, CData.Apply);
            }
        }

        public override void DataReset()
        {
            base.DataReset();
            // Clearing removes the zero-seeded keys as well; GetAttribute then falls back to 0 for
            // any type with no artifacts.
            Attrs.Clear();
        }

        public float GetAttribute(int Type)
        {
            eArtifactType AttrID = (eArtifactType)Type;
            return (Attrs.ContainsKey(AttrID)) ? Attrs[AttrID] : 0.0f;
        }

        /// <summary>
        /// Grants an unowned artifact only when the GetProbability roll with DefGainPercent out of
        /// 100 passes and the table has more rows than the player owns. Returns the new index, or 0
        /// when nothing is granted.
        /// </summary>
        public static int NewArtifact()
        {
            int DefGainPercent =  (int)TableManager.ConfigTable.Get(eGameConfig.DefGainArtifact);
            if(GameHelper.Local.GetProbability(100, DefGainPercent) && TableManager.ArtifactTable.Count() > Container.Artifact.GetCount())
            {
                List<GameTBL.cArtifactData> DataList = TableManager.ArtifactTable.DataTable.Values.ToList<GameTBL.cArtifactData>();
                // Candidates are table rows whose index has no entry in Container.Artifact.
                List<GameTBL.cArtifactData> FindList = DataList.FindAll(Source => Container.Artifact.Get(Source.Index) == null);

                // UnityEngine.Random.Range with int arguments excludes its upper bound, so Pick
                // lies in [0, Count - 1].
                int Pick = UnityEngine.Random.Range(0, FindList.Count());
                int NewIndex = FindList[Pick].Index;
                Container.Artifact.Add(NewIndex);
                return NewIndex;
            }
            return 0;
        }
    }
#endregion ProtocolData

    [Serializable]
    public class DCostume : DBase<CCostumeSaveData>
    {
        /// <summary>
        /// One equipped skin index per runner style, indexed by eRunnerStyle below MAX. Every slot
        /// starts at 0.
        /// </summary>
        private int[] SkinEquiped = new int[(int)eRunnerStyle.MAX];

        public DCostume()
        {
            
        }

        public int GetEquiped(int HeroStyle)
        {
            // HeroStyle must be in [0, MAX), otherwise the array index throws
            // IndexOutOfRangeException.
            return SkinEquiped[HeroStyle];
        }

        // 착용하고 있는 스킨 변경
        public void SetEquiped(int HeroStyle, int SkinIndex)
        {
            // A style at or past the array length is ignored instead of throwing.
            if(HeroStyle < SkinEquiped.Length)
            {
                SkinEquiped[HeroStyle] = SkinIndex;
            }
        }

        /// <summary>
        /// Adds one entry per style, keyed "Equip" followed by the enum name, to the dictionary
        /// from the base.
        /// </summary>
        public override object RequestObject()
        {
            Dictionary<string, object> Obj = (Dictionary<string, object>)base.RequestObject();

            for(int i = 0; i < SkinEquiped.Length; ++i)
            {
                eRunnerStyle Style = (eRunnerStyle)i;
                Obj.Add("Equip" + Style.ToString(), SkinEquiped[i]);
            }
            return Obj;
        }
        /// <summary>
        /// Reads the same "Equip"-plus-style keys that RequestObject writes, then hands the object
        /// to the base.
        /// </summary>
        public override void MakeObject(object o)
        {
            for (int i = 0; i < SkinEquiped.Length; ++i)
            {
                eRunnerStyle Style = (eRunnerStyle)i;
                SkinEquiped[i] = GameDataFormatter.ParseDic<int>(ref o, "Equip" + Style.ToString());
            }
            base.MakeObject(o);
        }
    }
}
