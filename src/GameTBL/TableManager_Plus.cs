/*
 * Extends the generated table classes with lookups built after loading. Each LoadSync override
 * first calls the base reader, which fills DataTable, then walks that table to build secondary
 * indexes or to seed GameData.Container entries. Achievement rows get a type-to-key map and
 * costumes are grouped into four target lists. Mission sub-type names become numbers, and stage
 * counts are taken from their road lists. Helpers return null, 0, -1 or false when a row is
 * missing, and derived state only exists after LoadSync has run.
 */
using System;
using System.Collections.Generic;

namespace GameTBL
{
	public class cTBL_Achievement : cTBL_BaseAchievement
	{
		/// <summary>
		/// Maps each achievement type to its row key. It is rebuilt on every LoadSync, and a second
		/// row with the same non-MAX type makes Add throw ArgumentException.
		/// </summary>
		private Dictionary<eAchievementType, int> AchievementTypeKeys = new Dictionary<eAchievementType, int>();

		public cTBL_Achievement()
		{
		}

		public override void LoadSync(DSFile ds)
		{
			base.LoadSync(ds);

			AchievementTypeKeys.Clear();
			var dator = DataTable.GetEnumerator();
			while (dator.MoveNext())
			{
				cAchievementData NowInfo = dator.Current.Value;
				eAchievementType eType = (eAchievementType)NowInfo.Type;
				// Rows whose Type is MAX are left out of the map, so FindDataByAchievementType
				// returns null for MAX.
				if (eType != eAchievementType.MAX)
				{
					AchievementTypeKeys.Add(eType, dator.Current.Key);
				}
			}
		}

		public cAchievementData FindDataByAchievementType(eAchievementType eID)
		{
			if (AchievementTypeKeys.ContainsKey(eID))
				return FindData(AchievementTypeKeys[eID]);
			return null;
		}
	}
};

namespace GameTBL
{
	public class cTBL_Chapter : cTBL_BaseChapter
	{
		public cTBL_Chapter()
		{
		}

		public override void LoadSync(DSFile ds)
		{
			base.LoadSync(ds);
			var dator = DataTable.GetEnumerator();
			// The first chapter row (100, where SaveData.MAP_SECTOR starts) is open on a fresh save.
			if (DataTable.Count > 0) GameData.Container.Chapter.Add(System.Linq.Enumerable.First(DataTable.Keys));
			while( dator.MoveNext())
			{
				// Each chapter passes its first StageID entry to the stage container. A chapter
				// with an empty StageID list makes the indexer throw ArgumentOutOfRangeException.
				GameData.Container.Stage.Add(dator.Current.Value.StageID[0]);
			}
		}

		/// <summary>
		/// True only when every stage listed for the chapter has a save entry with bClear set. For
		/// example, StageID {5,6,7} with 5 and 6 cleared gives 2 &gt;= 3, which is false. An
		/// unknown chapter gives false, and an empty StageID list gives true.
		/// </summary>
		public static bool IsAllClear(int ChapterIndex)
		{
			var	info = TableManager.ChapterTable.FindData(ChapterIndex);
			if (info != null)
			{
				var ClearStages = info.StageID.FindAll(
					(int Index) =>
					{
						var data = GameData.Container.Stage.Get(Index);
						return data != null && data.bClear;
					});
				return ClearStages.Count >= info.StageID.Count;
			}
			return false;
		}

		/// <summary>
		/// Returns the zero-based position of StageIndex in the chapter's StageID list; for
		/// example, {201,202,203} with 203 gives 2. A null chapter or an absent stage also gives 0,
		/// the same as the first position.
		/// </summary>
		public static int GetStageNum(cChapterData info, int StageIndex)
		{
			if (info != null)
			{
				for (int i = 0; i < info.StageID.Count; ++i)
				{
					if (info.StageID[i] == StageIndex)
						return i;
				}
			}
			return 0;
		}
	}
};

namespace GameTBL
{
	public class cTBL_Config : cTBL_BaseConfig
	{
		public cTBL_Config()
		{
		}

		public override void LoadSync(DSFile ds)
		{
			base.LoadSync(ds);
		}

		public float Get(eGameConfig eID)
		{
            var data = FindData((int)eID);
            if (data != null)
            {
                // Dev builds take DEV_Attribute and every other build type takes Attribute. An
                // unknown config id falls through to 0.0f.
                eBuildType BuildID = GameMode.Inst.BuildID;
                if (BuildID == eBuildType.Dev)
                    return data.DEV_Attribute;
                else
                    return data.Attribute;
            }
			return 0.0f;
		}
	}
};

namespace GameTBL
{
	public class cTBL_Costume : cTBL_BaseCostume
	{
		/// <summary>
		/// One list per costume target, indexed by each row's Target value. The array length of
		/// four bounds the valid targets.
		/// </summary>
		private List<cCostumeData>[] CostumeList = new List<cCostumeData>[] {
			new List<cCostumeData>(),
			new List<cCostumeData>(),
			new List<cCostumeData>(),
			new List<cCostumeData>()};

		public cTBL_Costume()
		{
		}

		public override void LoadSync(DSFile ds)
		{
			base.LoadSync(ds);
			for (int i = 0; i < CostumeList.Length; ++i) CostumeList[i].Clear();
			var dator = DataTable.GetEnumerator();
			while (dator.MoveNext())
			{
				cCostumeData data = dator.Current.Value;
				// A Target outside 0 to 3 makes this indexing throw IndexOutOfRangeException
				// during load.
				CostumeList[data.Target].Add(data);
			}

			// Registers each target's default costume, the first row added to its list, with the
			// save container. A target with no rows registers 0.
			for( int i = 0; i < CostumeList.Length; ++i)
			{
				int DefaultIndex = GetDefaultIndex(i);
				GameData.Container.Costume.Add(DefaultIndex);
			}
		}

		public List<cCostumeData> FindDataListByTarget( int TargetIndex)
		{
			// Targets at or above the array length give null instead of an exception.
			return TargetIndex < CostumeList.Length ? CostumeList[TargetIndex] : null;
		}

		public cCostumeData FindDataByTarget( int TargetIndex, short FindIndex)
		{
			List<cCostumeData> List = FindDataListByTarget(TargetIndex);
			// Returns null for a missing or empty list; otherwise FindIndex must be below the
			// list's count.
			return List != null && List.Count > 0 ? List[FindIndex] : null;
		}

		public cCostumeData FindDefault(int TargetIndex)
		{
			return FindDataByTarget(TargetIndex, 0);
		}

		public int GetDefaultIndex(int Index)
		{
			var data = FindDefault(Index);
			return data != null ? data.Index : 0;
		}
	}
};

namespace GameTBL
{
	//------------------------------------------------------------------------------
	public class cTBL_GameScore : cTBL_BaseGameScore
	{
		public cTBL_GameScore()
		{
		}

		public override void LoadSync(DSFile ds)
		{
			base.LoadSync(ds);
		}
	}
};

namespace GameTBL
{
	//------------------------------------------------------------------------------
	public class cTBL_Collection : cTBL_BaseCollection
	{
		public cTBL_Collection()
		{
		}

		public override void LoadSync(DSFile ds)
		{
			base.LoadSync(ds);
		}

		public cCollectionData GetRandomCollection()
		{
			return null;
		}
	}
};

namespace GameTBL
{
	public class cTBL_Mission : cTBL_BaseMission
	{
		public cTBL_Mission()
		{
		}

		public override void LoadSync(DSFile ds)
		{
			base.LoadSync(ds);
			var dator = DataTable.GetEnumerator();
			while (dator.MoveNext())
			{
				cMissionData data = dator.Current.Value;
				GameData.Container.Mission.Add(data.Index);
				// Only rows with a non-empty SubTypeStr are converted. The parsed value overwrites
				// the SubType number read from the file, and a name not in the enum makes
				// Enum.Parse throw ArgumentException.
				if (data.SubTypeStr != null && data.SubTypeStr != string.Empty)
				{
					switch((eMissionType)data.Type)
					{
						// Kill rows keep the SubType number read from the file.
						case eMissionType.Kill:
							break;
						case eMissionType.Gain:
							data.SubType = (int)Enum.Parse(typeof(eMissionSubGain), data.SubTypeStr);
							break;
						case eMissionType.Etc:
							data.SubType = (int)Enum.Parse(typeof(eMissionSubEtc), data.SubTypeStr);
							break;
					}
				}
			}
		}
	}
};

namespace GameTBL
{
	public class cTBL_Stage : cTBL_BaseStage
	{
		public cTBL_Stage()
		{
		}

		public override void LoadSync(DSFile ds)
		{
			base.LoadSync(ds);
			var dator = DataTable.GetEnumerator();
			while (dator.MoveNext())
			{
				// Count is replaced with the length of the parsed road list, so the file's own
				// Count column does not survive loading.
				dator.Current.Value.Count = dator.Current.Value.Road.Count;
			}
		}

		public int GetRoad( int Stage, int Index)
		{
			var data = FindData(Stage);
			// Returns the road entry at Index, or -1 when Index is at or past the end of the list.
			return  data.Road.Count > Index ? data.Road[Index] : -1;
		}
	}
};
