/*
 * Defines paired row and table classes that load fixed-layout game data from a DSFile into
 * dictionaries keyed by each row's integer index. Each table's LoadSync clears its dictionary,
 * reads a header byte count, that many header bytes and a row count, then reads each row's columns
 * in a fixed sequence, turning enum-named text columns into integers with Enum.Parse. Once loaded,
 * FindData returns the row for an index or null, RemoveData deletes one, Count reports the size
 * and Destroy empties the dictionary. Row classes copy themselves field by field through Cover,
 * which their copy constructors call.
 */
using System;
using System.Collections.Generic;

namespace GameTBL
{
	/// <summary>
	/// One row of the Achievement table, filled by cTBL_BaseAchievement.LoadSync in column order;
	/// Type holds the integer value of an eAchievementType name rather than the text.
	/// </summary>
	public class cAchievementData
	{
		public int			Index;
		public string		GameCenter;
		public int			Type;
		public string		Primary;
		public string		StoreTitle_Kor;
		public string		StoreTitle_Eng;
		public int			Need;
		public int			Scroe;
		public string		StrIOS;
		public string		strAndroid;

		public cAchievementData() {}
		/// <summary>
		/// Copy constructor that delegates to Cover, so the new row starts with the same values as
		/// info.
		/// </summary>
		public cAchievementData(cAchievementData info) { Cover(info); }

		/// <summary>
		/// Copies each field from info by assignment; sharing the string references is harmless
		/// because .NET strings are immutable, and a null info throws NullReferenceException on the
		/// first line.
		/// </summary>
		public void	Cover(cAchievementData info)
		{
			Index	= info.Index;
			GameCenter	= info.GameCenter;
			Type = info.Type;
			Primary	= info.Primary;
			StoreTitle_Kor = info.StoreTitle_Kor;
			StoreTitle_Eng = info.StoreTitle_Eng;
			Need = info.Need;
			Scroe = info.Scroe;
			StrIOS = info.StrIOS;
			strAndroid		= info.strAndroid;
		}
	}

	/// <summary>
	/// Holds every Achievement row in memory, keyed by Index and filled by LoadSync from a DSFile.
	/// </summary>
	public class cTBL_BaseAchievement : cTBL_Base
	{
		/// <summary>
		/// Only this class can replace the dictionary, but code that reads the property can still
		/// add or remove entries in it.
		/// </summary>
		public Dictionary< int, cAchievementData > DataTable { get; private set; }

		/// <summary>
		/// Sets the key, data file name and class file name kept by the base class and creates an
		/// empty dictionary, so FindData and Count work before any load.
		/// </summary>
		public	cTBL_BaseAchievement()
		{
			strKey				= "Achievement";
			DSName				= "Achievement.bytes";
			CSName				= "TBL_BaseAchievement.cs";
			DataTable			= new Dictionary< int, cAchievementData >();
		}

		/// <summary>
		/// Returns the row stored under iIndex, or null when there is none, so every caller has to
		/// check for null.
		/// </summary>
		public	cAchievementData	FindData( int iIndex )
		{
			if( DataTable.ContainsKey( iIndex ) )
				return DataTable[ iIndex ];
			else
				return null;
		}

		/// <summary>
		/// Removes the row under iIndex and returns true; returns false and changes nothing when
		/// the index is absent.
		/// </summary>
		public override bool 	RemoveData( int iIndex )
		{
			if( DataTable.ContainsKey( iIndex ) )
			{
				DataTable.Remove( iIndex );
				return true;
			}
			return false;
		}
		/// <summary>
		/// Number of rows currently held, which drops below the loaded row count when rows shared
		/// an index or were removed.
		/// </summary>
		public override int Count()
		{
			return DataTable.Count;
		}
		/// <summary>
		/// Empties the dictionary but keeps the same instance, so references to DataTable stay
		/// valid and a later LoadSync can refill it.
		/// </summary>
		public override void Destroy()
		{
			DataTable.Clear();
		}

		/// <summary>
		/// Rebuilds the table from ds; a null ds returns before clearing, so rows from an earlier
		/// load stay in place.
		/// </summary>
		public override void LoadSync( DSFile ds )
		{
			if( ds == null )
				return;
			// Clearing first makes a reload replace the table instead of merging, so rows absent
			// from the new data disappear.
			DataTable.Clear();

			int td_ = 0;
			byte[] col_ = null;
			int rcnt_ = 0;
			// The stream opens with a byte count, then that many header bytes, then the row count;
			// the header bytes are read so that the next read lands on the row count.
			ds.ReadNumber( out td_ );
			ds.ReadBinary( out col_, td_ );
			ds.ReadNumber( out rcnt_ );

			// 테이블 행 갯수만큼 읽어들인다
			string temp2_;
			// A row count of zero or less skips the loop and leaves the table empty.
			for( int r_ = 0; r_ < rcnt_; ++ r_ )
			{
				// A new object per row keeps entries independent; the indexer store at the end
				// overwrites duplicates, so two rows with Index 5 leave only the later one and
				// Count ends one below rcnt_.
				cAchievementData temp = new cAchievementData();

				// Each read takes the next column in sequence, so this order must match the data
				// exactly; moving or dropping one read shifts every later field and every later
				// row.
				ds.ReadNumber( out temp.Index );
				ds.ReadString( out temp.GameCenter );

				ds.ReadString( out temp2_ );
				// Enum.Parse matches the text against eAchievementType names case-sensitively and
				// throws on an unknown or empty value, which aborts the load with only the earlier
				// rows in the table.
				temp.Type = (int)Enum.Parse( typeof(eAchievementType), temp2_ );

				ds.ReadString( out temp.Primary );
				ds.ReadString( out temp.StoreTitle_Kor );
				ds.ReadString( out temp.StoreTitle_Eng );
				ds.ReadNumber( out temp.Need );
				ds.ReadNumber( out temp.Scroe );

				ds.ReadString( out temp.StrIOS );
				ds.ReadString( out temp.strAndroid );

				// 딕셔너리에 넣는다.
				DataTable[ temp.Index ] = temp;
			} // for( int r_ = 0; r_ < rcnt_; ++ r_ )
		}
	}

	/// <summary>
	/// One row of the Artifact table; Name and Desc are integers rather than text, Type is the
	/// integer of an eArtifactType name and Apply is a float.
	/// </summary>
	public class cArtifactData
	{
		public int			Index;
		public int			Name;
		public int			Desc;
		public int			Type;
		public int			Option;
		public string		Icon;
		public string		Sprite;
		public float		Apply;

		public cArtifactData() {}
		public cArtifactData(cArtifactData info) { Cover(info); }

		public void	Cover(cArtifactData info)
		{
			Index	= info.Index;
			Name = info.Name;
			Desc = info.Desc;
			Type = info.Type;
			Option	= info.Option;
			Icon = info.Icon;
			Sprite	= info.Sprite;
			Apply	= info.Apply;
		}
	}

	/// <summary>
	/// Artifact table keyed by Index, with the same lookup, removal and load behaviour as the
	/// achievement table.
	/// </summary>
	public class cTBL_BaseArtifact : cTBL_Base
	{
		public Dictionary< int, cArtifactData > DataTable { get; private set; }

		public	cTBL_BaseArtifact()
		{
			strKey				= "Artifact";
			DSName				= "Artifact.bytes";
			CSName				= "TBL_BaseArtifact.cs";
			DataTable			= new Dictionary< int, cArtifactData >();
		}

		/// <summary>
		/// Null when iIndex is absent, as with every FindData in these tables.
		/// </summary>
		public	cArtifactData	FindData( int iIndex )
		{
			if( DataTable.ContainsKey( iIndex ) )
				return DataTable[ iIndex ];
			else
				return null;
		}

		public override bool 	RemoveData( int iIndex )
		{
			if( DataTable.ContainsKey( iIndex ) )
			{
				DataTable.Remove( iIndex );
				return true;
			}
			return false;
		}
		public override int Count()
		{
			return DataTable.Count;
		}
		public override void Destroy()
		{
			DataTable.Clear();
		}

		public override void LoadSync( DSFile ds )
		{
			if( ds == null )
				return;
			DataTable.Clear();

			int td_ = 0;
			byte[] col_ = null;
			int rcnt_ = 0;
			ds.ReadNumber( out td_ );
			ds.ReadBinary( out col_, td_ );
			ds.ReadNumber( out rcnt_ );

			// 테이블 행 갯수만큼 읽어들인다
			string temp2_;
			for( int r_ = 0; r_ < rcnt_; ++ r_ )
			{
				cArtifactData temp = new cArtifactData();

				// Column order is Index, Name, Desc, Type as text, Option, Icon, Sprite, Apply;
				// the data must follow this order and these types.
				ds.ReadNumber( out temp.Index );
				ds.ReadNumber( out temp.Name );
				ds.ReadNumber( out temp.Desc );
				ds.ReadString( out temp2_ );
				temp.Type = (int)Enum.Parse( typeof(eArtifactType), temp2_ );
				ds.ReadNumber( out temp.Option );
				ds.ReadString( out temp.Icon );
				ds.ReadString( out temp.Sprite );
				// Apply comes through ReadFloat, so the column must have been written as a float;
				// every read continues where the previous one stopped.
				ds.ReadFloat( out temp.Apply );

				// 딕셔너리에 넣는다.
				DataTable[ temp.Index ] = temp;
			} // for( int r_ = 0; r_ < rcnt_; ++ r_ )
		}
	}

	/// <summary>
	/// One row of the Buff table; cBuffState uses GainParticle and AttachParticle when a buff
	/// begins, DestoryParticle when it ends, and Audio for the sound played at the start.
	/// </summary>
	public class cBuffData
	{
		public int			Index;
		public int			Name;
		public int			Desc;
		public string		Icon;
		public int			Type;
		public float		Apply;
		public float		TimeDuration;
		public string		AttachParticle;
		public string		GainParticle;
		public string		DestoryParticle;
		public string		Audio;

		public cBuffData() {}
		public cBuffData(cBuffData info) { Cover(info); }

		public void	Cover(cBuffData info)
		{
			Index	= info.Index;
			Name = info.Name;
			Desc = info.Desc;
			Icon = info.Icon;
			Type = info.Type;
			Apply = info.Apply;
			TimeDuration = info.TimeDuration;
			AttachParticle	= info.AttachParticle;
			GainParticle = info.GainParticle;
			DestoryParticle	= info.DestoryParticle;
			Audio	= info.Audio;
		}
	}

	/// <summary>
	/// Buff table keyed by Index; cBuffState calls FindData on TableManager.BuffTable with its
	/// BUFFID.
	/// </summary>
	public class cTBL_BaseBuff : cTBL_Base
	{
		public Dictionary< int, cBuffData > DataTable { get; private set; }

		public	cTBL_BaseBuff()
		{
			strKey				= "Buff";
			DSName				= "Buff.bytes";
			CSName				= "TBL_BaseBuff.cs";
			DataTable			= new Dictionary< int, cBuffData >();
		}

		/// <summary>
		/// A missing buff id gives null, in which case cBuffState skips its particles and sound.
		/// </summary>
		public	cBuffData	FindData( int iIndex )
		{
			if( DataTable.ContainsKey( iIndex ) )
				return DataTable[ iIndex ];
			else
				return null;
		}

		public override bool 	RemoveData( int iIndex )
		{
			if( DataTable.ContainsKey( iIndex ) )
			{
				DataTable.Remove( iIndex );
				return true;
			}
			return false;
		}
		public override int Count()
		{
			return DataTable.Count;
		}
		public override void Destroy()
		{
			DataTable.Clear();
		}

		public override void LoadSync( DSFile ds )
		{
			if( ds == null )
				return;
			DataTable.Clear();

			int td_ = 0;
			byte[] col_ = null;
			int rcnt_ = 0;
			ds.ReadNumber( out td_ );
			ds.ReadBinary( out col_, td_ );
			ds.ReadNumber( out rcnt_ );

			// 테이블 행 갯수만큼 읽어들인다
			string temp2_;
			for( int r_ = 0; r_ < rcnt_; ++ r_ )
			{
				cBuffData temp = new cBuffData();

				ds.ReadNumber( out temp.Index );
				ds.ReadNumber( out temp.Name );
				ds.ReadNumber( out temp.Desc );
				ds.ReadString( out temp.Icon );
				ds.ReadString( out temp2_ );
				// Type holds the integer of the eBuffType name read just before it.
				temp.Type = (int)Enum.Parse( typeof(eBuffType), temp2_ );
				// Apply and TimeDuration are two float columns read back to back.
				ds.ReadFloat( out temp.Apply );
				ds.ReadFloat( out temp.TimeDuration );
				ds.ReadString( out temp.AttachParticle );
				ds.ReadString( out temp.GainParticle );
				ds.ReadString( out temp.DestoryParticle );
				ds.ReadString( out temp.Audio );

				// 딕셔너리에 넣는다.
				DataTable[ temp.Index ] = temp;
			} // for( int r_ = 0; r_ < rcnt_; ++ r_ )
		}
	}

	/// <summary>
	/// One row of the Chapter table; unlike most rows here its key field is iIndex, and it carries
	/// a list of stage ids.
	/// </summary>
	public class cChapterData
	{
		public int			iIndex;
		public int			Name;
		public int			SectorID;
		/// <summary>
		/// Initialised at construction so LoadSync can append stage ids without creating the list.
		/// </summary>
		public List<int> 	StageID = new List<int>();
		public int			StageCount;
		public int			OpenCost;
		public float		Bonus;
		public string		Bgm;
		public int			NextChapter;
		public int			Achievement;

		public cChapterData() {}
		public cChapterData(cChapterData info) { Cover(info); }

		public void	Cover(cChapterData info)
		{
			iIndex	= info.iIndex;
			Name = info.Name;
			SectorID = info.SectorID;
			// Builds a new list from info.StageID, so the copy and the source never share one
			// list; the other fields are plain assignments.
			StageID = new List<int>(info.StageID);
			StageCount	= info.StageCount;
			OpenCost = info.OpenCost;
			Bonus	= info.Bonus;
			Bgm = info.Bgm;
			NextChapter	= info.NextChapter;
			Achievement	= info.Achievement;
		}
	}

	public class cTBL_BaseChapter : cTBL_Base
	{
		public Dictionary< int, cChapterData > DataTable { get; private set; }

		public	cTBL_BaseChapter()
		{
			strKey				= "Chapter";
			DSName				= "Chapter.bytes";
			CSName				= "TBL_BaseChapter.cs";
			DataTable			= new Dictionary< int, cChapterData >();
		}

		public	cChapterData	FindData( int iIndex )
		{
			if( DataTable.ContainsKey( iIndex ) )
				return DataTable[ iIndex ];
			else
				return null;
		}

		public override bool 	RemoveData( int iIndex )
		{
			if( DataTable.ContainsKey( iIndex ) )
			{
				DataTable.Remove( iIndex );
				return true;
			}
			return false;
		}
		public override int Count()
		{
			return DataTable.Count;
		}
		public override void Destroy()
		{
			DataTable.Clear();
		}

		/// <summary>
		/// Reads the chapter columns in order, turning two text columns into a sector value and a
		/// stage-id list.
		/// </summary>
		public override void LoadSync( DSFile ds )
		{
			if( ds == null )
				return;
			DataTable.Clear();

			int td_ = 0;
			byte[] col_ = null;
			int rcnt_ = 0;
			ds.ReadNumber( out td_ );
			ds.ReadBinary( out col_, td_ );
			ds.ReadNumber( out rcnt_ );

			// 테이블 행 갯수만큼 읽어들인다
			string temp2_;
			for( int r_ = 0; r_ < rcnt_; ++ r_ )
			{
				cChapterData temp = new cChapterData();

				ds.ReadNumber( out temp.iIndex );
				ds.ReadNumber( out temp.Name );
				ds.ReadString( out temp2_ );
				// SectorID is the integer of an eMapSector name.
				temp.SectorID = (int)Enum.Parse( typeof(eMapSector), temp2_ );
				ds.ReadString( out temp2_ );
				// The stage-id text goes through the base class's Parse, and its results are
				// appended to the list that starts empty from the field initializer.
				temp.StageID.AddRange( Parse(temp2_) );
				// StageCount is its own column and is not computed from StageID.
				ds.ReadNumber( out temp.StageCount );
				ds.ReadNumber( out temp.OpenCost );
				ds.ReadFloat( out temp.Bonus );
				ds.ReadString( out temp.Bgm );
				ds.ReadNumber( out temp.NextChapter );
				ds.ReadNumber( out temp.Achievement );

				// 딕셔너리에 넣는다.
				DataTable[ temp.iIndex ] = temp;
			} // for( int r_ = 0; r_ < rcnt_; ++ r_ )
		}
	}

	/// <summary>
	/// One row of the Collection table, with Sort stored as a short and Scale as a float.
	/// </summary>
	public class cCollectionData
	{
		public int			Index;
		public int			Name;
		public string		Icon;
		public string		Sprite;
		public short		Sort;
		public float		Scale;

		public cCollectionData() {}
		public cCollectionData(cCollectionData info) { Cover(info); }

		public void	Cover(cCollectionData info)
		{
			Index	= info.Index;
			Name = info.Name;
			Icon = info.Icon;
			Sprite	= info.Sprite;
			Sort	= info.Sort;
			Scale = info.Scale;
		}
	}

	/// <summary>
	/// Collection table keyed by Index.
	/// </summary>
	public class cTBL_BaseCollection : cTBL_Base
	{
		public Dictionary< int, cCollectionData > DataTable { get; private set; }

		public	cTBL_BaseCollection()
		{
			strKey				= "Collection";
			DSName				= "Collection.bytes";
			CSName				= "TBL_BaseCollection.cs";
			DataTable			= new Dictionary< int, cCollectionData >();
		}

		public	cCollectionData	FindData( int iIndex )
		{
			if( DataTable.ContainsKey( iIndex ) )
				return DataTable[ iIndex ];
			else
				return null;
		}

		public override bool 	RemoveData( int iIndex )
		{
			if( DataTable.ContainsKey( iIndex ) )
			{
				DataTable.Remove( iIndex );
				return true;
			}
			return false;
		}
		public override int Count()
		{
			return DataTable.Count;
		}
		public override void Destroy()
		{
			DataTable.Clear();
		}

		public override void LoadSync( DSFile ds )
		{
			if( ds == null )
				return;
			DataTable.Clear();

			int td_ = 0;
			byte[] col_ = null;
			int rcnt_ = 0;
			ds.ReadNumber( out td_ );
			ds.ReadBinary( out col_, td_ );
			ds.ReadNumber( out rcnt_ );

			// 테이블 행 갯수만큼 읽어들인다
			for( int r_ = 0; r_ < rcnt_; ++ r_ )
			{
				cCollectionData temp = new cCollectionData();

				// No column here is an enum name, so every value is read straight into its field
				// with no text buffer.
				ds.ReadNumber( out temp.Index );
				ds.ReadNumber( out temp.Name );
				ds.ReadString( out temp.Icon );
				ds.ReadString( out temp.Sprite );
				// ReadShort must match how Sort was written, since each read continues where the
				// previous one stopped.
				ds.ReadShort( out temp.Sort );
				ds.ReadFloat( out temp.Scale );

				// 딕셔너리에 넣는다.
				DataTable[ temp.Index ] = temp;
			} // for( int r_ = 0; r_ < rcnt_; ++ r_ )
		}
	}

	/// <summary>
	/// One row of the Config table: Config holds the integer of an eGameConfig name, paired with
	/// Attribute and DEV_Attribute floats.
	/// </summary>
	public class cConfigData
	{
		public int			Index;
		public int			Config;
		public float		Attribute;
		public float		DEV_Attribute;

		public cConfigData() {}
		public cConfigData(cConfigData info) { Cover(info); }

		public void	Cover(cConfigData info)
		{
			Index	= info.Index;
			Config = info.Config;
			Attribute = info.Attribute;
			DEV_Attribute = info.DEV_Attribute;
		}
	}

	/// <summary>
	/// Config table keyed by Index, not by the Config enum value, so a lookup by setting has to
	/// scan the rows or know the index.
	/// </summary>
	public class cTBL_BaseConfig : cTBL_Base
	{
		public Dictionary< int, cConfigData > DataTable { get; private set; }

		public	cTBL_BaseConfig()
		{
			strKey				= "Config";
			DSName				= "Config.bytes";
			CSName				= "TBL_BaseConfig.cs";
			DataTable			= new Dictionary< int, cConfigData >();
		}

		/// <summary>
		/// Looks a setting up by its row Index and returns null if absent.
		/// </summary>
		public	cConfigData	FindData( int iIndex )
		{
			if( DataTable.ContainsKey( iIndex ) )
				return DataTable[ iIndex ];
			else
				return null;
		}

		public override bool 	RemoveData( int iIndex )
		{
			if( DataTable.ContainsKey( iIndex ) )
			{
				DataTable.Remove( iIndex );
				return true;
			}
			return false;
		}
		public override int Count()
		{
			return DataTable.Count;
		}
		public override void Destroy()
		{
			DataTable.Clear();
		}

		public override void LoadSync( DSFile ds )
		{
			if( ds == null )
				return;
			DataTable.Clear();

			int td_ = 0;
			byte[] col_ = null;
			int rcnt_ = 0;
			ds.ReadNumber( out td_ );
			ds.ReadBinary( out col_, td_ );
			ds.ReadNumber( out rcnt_ );

			// 테이블 행 갯수만큼 읽어들인다
			string temp2_;
			for( int r_ = 0; r_ < rcnt_; ++ r_ )
			{
				cConfigData temp = new cConfigData();

				ds.ReadNumber( out temp.Index );
				ds.ReadString( out temp2_ );
				// Enum.Parse throws if the name is not in eGameConfig, ending the load early.
				temp.Config = (int)Enum.Parse( typeof(eGameConfig), temp2_ );
				ds.ReadFloat( out temp.Attribute );
				ds.ReadFloat( out temp.DEV_Attribute );

				// 딕셔너리에 넣는다.
				DataTable[ temp.Index ] = temp;
			} // for( int r_ = 0; r_ < rcnt_; ++ r_ )
		}
	}

	/// <summary>
	/// One row of the Costume table; Target is the integer of an eRunnerStyle name, the same enum
	/// behind cHeroData.Style.
	/// </summary>
	public class cCostumeData
	{
		public int			Index;
		public int			Name;
		public int			Target;
		public string		SkinID;
		public int			Price;
		public string		Effect;
		public string		Trail;

		public cCostumeData() {}
		public cCostumeData(cCostumeData info) { Cover(info); }

		public void	Cover(cCostumeData info)
		{
			Index	= info.Index;
			Name = info.Name;
			Target = info.Target;
			SkinID	= info.SkinID;
			Price	= info.Price;
			Effect	= info.Effect;
			Trail	= info.Trail;
		}
	}

	public class cTBL_BaseCostume : cTBL_Base
	{
		public Dictionary< int, cCostumeData > DataTable { get; private set; }

		public	cTBL_BaseCostume()
		{
			strKey				= "Costume";
			DSName				= "Costume.bytes";
			CSName				= "TBL_BaseCostume.cs";
			DataTable			= new Dictionary< int, cCostumeData >();
		}

		public	cCostumeData	FindData( int iIndex )
		{
			if( DataTable.ContainsKey( iIndex ) )
				return DataTable[ iIndex ];
			else
				return null;
		}

		public override bool 	RemoveData( int iIndex )
		{
			if( DataTable.ContainsKey( iIndex ) )
			{
				DataTable.Remove( iIndex );
				return true;
			}
			return false;
		}
		public override int Count()
		{
			return DataTable.Count;
		}
		public override void Destroy()
		{
			DataTable.Clear();
		}

		public override void LoadSync( DSFile ds )
		{
			if( ds == null )
				return;
			DataTable.Clear();

			int td_ = 0;
			byte[] col_ = null;
			int rcnt_ = 0;
			ds.ReadNumber( out td_ );
			ds.ReadBinary( out col_, td_ );
			ds.ReadNumber( out rcnt_ );

			// 테이블 행 갯수만큼 읽어들인다
			string temp2_;
			for( int r_ = 0; r_ < rcnt_; ++ r_ )
			{
				cCostumeData temp = new cCostumeData();

				ds.ReadNumber( out temp.Index );
				ds.ReadNumber( out temp.Name );
				ds.ReadString( out temp2_ );
				// Target is parsed from the eRunnerStyle name read just before it.
				temp.Target = (int)Enum.Parse( typeof(eRunnerStyle), temp2_ );
				ds.ReadString( out temp.SkinID );
				ds.ReadNumber( out temp.Price );
				ds.ReadString( out temp.Effect );
				ds.ReadString( out temp.Trail );

				// 딕셔너리에 넣는다.
				DataTable[ temp.Index ] = temp;
			} // for( int r_ = 0; r_ < rcnt_; ++ r_ )
		}
	}

	/// <summary>
	/// One row of the Enemy table; Type, ActionID and MoveID hold integers parsed from eUnitType,
	/// eActionType and eMoveType names.
	/// </summary>
	public class cEnemyData
	{
		public int			Index;
		public int			Name;
		public int			Type;
		public int			ActionID;
		public int			JumpCount;
		public int			MoveID;
		public int			Health;
		public float		Jumping;
		public float		Scale;
		public string		DieEffect;

		public cEnemyData() {}
		public cEnemyData(cEnemyData info) { Cover(info); }

		public void	Cover(cEnemyData info)
		{
			Index	= info.Index;
			Name = info.Name;
			Type = info.Type;
			ActionID = info.ActionID;
			JumpCount = info.JumpCount;
			MoveID = info.MoveID;
			Health	= info.Health;
			Jumping = info.Jumping;
			Scale = info.Scale;
			DieEffect = info.DieEffect;
		}
	}

	public class cTBL_BaseEnemy : cTBL_Base
	{
		public Dictionary< int, cEnemyData > DataTable { get; private set; }

		public	cTBL_BaseEnemy()
		{
			strKey				= "Enemy";
			DSName				= "Enemy.bytes";
			CSName				= "TBL_BaseEnemy.cs";
			DataTable			= new Dictionary< int, cEnemyData >();
		}

		public	cEnemyData	FindData( int iIndex )
		{
			if( DataTable.ContainsKey( iIndex ) )
				return DataTable[ iIndex ];
			else
				return null;
		}

		public override bool 	RemoveData( int iIndex )
		{
			if( DataTable.ContainsKey( iIndex ) )
			{
				DataTable.Remove( iIndex );
				return true;
			}
			return false;
		}
		public override int Count()
		{
			return DataTable.Count;
		}
		public override void Destroy()
		{
			DataTable.Clear();
		}

		public override void LoadSync( DSFile ds )
		{
			if( ds == null )
				return;
			DataTable.Clear();

			int td_ = 0;
			byte[] col_ = null;
			int rcnt_ = 0;
			ds.ReadNumber( out td_ );
			ds.ReadBinary( out col_, td_ );
			ds.ReadNumber( out rcnt_ );

			// 테이블 행 갯수만큼 읽어들인다
			string temp2_;
			for( int r_ = 0; r_ < rcnt_; ++ r_ )
			{
				cEnemyData temp = new cEnemyData();

				ds.ReadNumber( out temp.Index );
				ds.ReadNumber( out temp.Name );
				// The single temp2_ buffer serves all three enum columns; each parse runs before
				// the next read overwrites it.
				ds.ReadString( out temp2_ );
				temp.Type = (int)Enum.Parse( typeof(eUnitType), temp2_ );
				ds.ReadString( out temp2_ );
				temp.ActionID = (int)Enum.Parse( typeof(eActionType), temp2_ );
				// JumpCount sits between the second and third enum columns, so it is read as a
				// number between those parses.
				ds.ReadNumber( out temp.JumpCount );
				ds.ReadString( out temp2_ );
				temp.MoveID = (int)Enum.Parse( typeof(eMoveType), temp2_ );
				ds.ReadNumber( out temp.Health );
				ds.ReadFloat( out temp.Jumping );
				ds.ReadFloat( out temp.Scale );
				ds.ReadString( out temp.DieEffect );

				// 딕셔너리에 넣는다.
				DataTable[ temp.Index ] = temp;
			} // for( int r_ = 0; r_ < rcnt_; ++ r_ )
		}
	}

	/// <summary>
	/// One row of the GameScore table; Type and Token are integers of eGameScore and eToken names,
	/// and bResult is a flag.
	/// </summary>
	public class cGameScoreData
	{
		public int			Index;
		public int			Name;
		public int			Type;
		public int			Token;
		public bool			bResult;
		public string		Icon;

		public cGameScoreData() {}
		public cGameScoreData(cGameScoreData info) { Cover(info); }

		public void	Cover(cGameScoreData info)
		{
			Index	= info.Index;
			Name = info.Name;
			Type = info.Type;
			Token = info.Token;
			bResult	= info.bResult;
			Icon = info.Icon;
		}
	}

	public class cTBL_BaseGameScore : cTBL_Base
	{
		public Dictionary< int, cGameScoreData > DataTable { get; private set; }

		public	cTBL_BaseGameScore()
		{
			strKey				= "GameScore";
			DSName				= "GameScore.bytes";
			CSName				= "TBL_BaseGameScore.cs";
			DataTable			= new Dictionary< int, cGameScoreData >();
		}

		public	cGameScoreData	FindData( int iIndex )
		{
			if( DataTable.ContainsKey( iIndex ) )
				return DataTable[ iIndex ];
			else
				return null;
		}

		public override bool 	RemoveData( int iIndex )
		{
			if( DataTable.ContainsKey( iIndex ) )
			{
				DataTable.Remove( iIndex );
				return true;
			}
			return false;
		}
		public override int Count()
		{
			return DataTable.Count;
		}
		public override void Destroy()
		{
			DataTable.Clear();
		}

		public override void LoadSync( DSFile ds )
		{
			if( ds == null )
				return;
			DataTable.Clear();

			int td_ = 0;
			byte[] col_ = null;
			int rcnt_ = 0;
			ds.ReadNumber( out td_ );
			ds.ReadBinary( out col_, td_ );
			ds.ReadNumber( out rcnt_ );

			// 테이블 행 갯수만큼 읽어들인다
			string temp2_;
			for( int r_ = 0; r_ < rcnt_; ++ r_ )
			{
				cGameScoreData temp = new cGameScoreData();

				ds.ReadNumber( out temp.Index );
				ds.ReadNumber( out temp.Name );
				ds.ReadString( out temp2_ );
				// Type is the eGameScore integer; Token is parsed next from its own eToken column.
				temp.Type = (int)Enum.Parse( typeof(eGameScore), temp2_ );
				ds.ReadString( out temp2_ );
				temp.Token = (int)Enum.Parse( typeof(eToken), temp2_ );
				// bResult is read with ReadBool, the only boolean column among these tables.
				ds.ReadBool( out temp.bResult );
				ds.ReadString( out temp.Icon );

				// 딕셔너리에 넣는다.
				DataTable[ temp.Index ] = temp;
			} // for( int r_ = 0; r_ < rcnt_; ++ r_ )
		}
	}

	/// <summary>
	/// One row of the Hero table; Type, Style, ActionID and MoveID are integers parsed from
	/// eUnitType, eRunnerStyle, eActionType and eMoveType names.
	/// </summary>
	public class cHeroData
	{
		public int			Index;
		public int			Name;
		public int			Desc;
		public string		Icon;
		public int			Type;
		public int			Style;
		public int			ActionID;
		public int			JumpCount;
		public int			MoveID;
		public float		Jumping;
		public float		Move;
		public float		Scale;
		public string		AcEffect;

		public cHeroData() {}
		public cHeroData(cHeroData info) { Cover(info); }

		public void	Cover(cHeroData info)
		{
			Index	= info.Index;
			Name = info.Name;
			Desc = info.Desc;
			Icon = info.Icon;
			Type = info.Type;
			Style	= info.Style;
			ActionID = info.ActionID;
			JumpCount = info.JumpCount;
			MoveID = info.MoveID;
			Jumping	= info.Jumping;
			Move = info.Move;
			Scale = info.Scale;
			AcEffect	= info.AcEffect;
		}
	}

	public class cTBL_BaseHero : cTBL_Base
	{
		public Dictionary< int, cHeroData > DataTable { get; private set; }

		public	cTBL_BaseHero()
		{
			strKey				= "Hero";
			DSName				= "Hero.bytes";
			CSName				= "TBL_BaseHero.cs";
			DataTable			= new Dictionary< int, cHeroData >();
		}

		public	cHeroData	FindData( int iIndex )
		{
			if( DataTable.ContainsKey( iIndex ) )
				return DataTable[ iIndex ];
			else
				return null;
		}

		public override bool 	RemoveData( int iIndex )
		{
			if( DataTable.ContainsKey( iIndex ) )
			{
				DataTable.Remove( iIndex );
				return true;
			}
			return false;
		}
		public override int Count()
		{
			return DataTable.Count;
		}
		public override void Destroy()
		{
			DataTable.Clear();
		}

		public override void LoadSync( DSFile ds )
		{
			if( ds == null )
				return;
			DataTable.Clear();

			int td_ = 0;
			byte[] col_ = null;
			int rcnt_ = 0;
			ds.ReadNumber( out td_ );
			ds.ReadBinary( out col_, td_ );
			ds.ReadNumber( out rcnt_ );

			// 테이블 행 갯수만큼 읽어들인다
			string temp2_;
			for( int r_ = 0; r_ < rcnt_; ++ r_ )
			{
				cHeroData temp = new cHeroData();

				ds.ReadNumber( out temp.Index );
				ds.ReadNumber( out temp.Name );
				ds.ReadNumber( out temp.Desc );
				ds.ReadString( out temp.Icon );
				// Four enum columns follow Icon, with JumpCount between the third and fourth; each
				// is parsed before temp2_ is read again.
				ds.ReadString( out temp2_ );
				temp.Type = (int)Enum.Parse( typeof(eUnitType), temp2_ );
				ds.ReadString( out temp2_ );
				temp.Style = (int)Enum.Parse( typeof(eRunnerStyle), temp2_ );
				ds.ReadString( out temp2_ );
				temp.ActionID = (int)Enum.Parse( typeof(eActionType), temp2_ );
				ds.ReadNumber( out temp.JumpCount );
				ds.ReadString( out temp2_ );
				temp.MoveID = (int)Enum.Parse( typeof(eMoveType), temp2_ );
				// Jumping, Move and Scale are three float columns in that order.
				ds.ReadFloat( out temp.Jumping );
				ds.ReadFloat( out temp.Move );
				ds.ReadFloat( out temp.Scale );
				// AcEffect is the last column of a hero row.
				ds.ReadString( out temp.AcEffect );

				// 딕셔너리에 넣는다.
				DataTable[ temp.Index ] = temp;
			} // for( int r_ = 0; r_ < rcnt_; ++ r_ )
		}
	}

	/// <summary>
	/// One localized text row keyed by iIndex, holding Korean, English, Japanese and Chinese
	/// strings.
	/// </summary>
	public class cLocaleBasicData
	{
		public int			iIndex;
		public string		strKorea;
		public string		strEnglish;
		public string		strJapan;
		public string		strChina;

		public cLocaleBasicData() {}
		public cLocaleBasicData(cLocaleBasicData info) { Cover(info); }

		public void	Cover(cLocaleBasicData info)
		{
			iIndex	= info.iIndex;
			strKorea	= info.strKorea;
			strEnglish	= info.strEnglish;
			strJapan = info.strJapan;
			strChina = info.strChina;
		}
	}

	public class cTBL_BaseLocaleBasic : cTBL_Base
	{
		public Dictionary< int, cLocaleBasicData > DataTable { get; private set; }

		public	cTBL_BaseLocaleBasic()
		{
			strKey				= "LocaleBasic";
			DSName				= "LocaleBasic.bytes";
			CSName				= "TBL_BaseLocaleBasic.cs";
			DataTable			= new Dictionary< int, cLocaleBasicData >();
		}

		/// <summary>
		/// Returns null for an index with no text row.
		/// </summary>
		public	cLocaleBasicData	FindData( int iIndex )
		{
			if( DataTable.ContainsKey( iIndex ) )
				return DataTable[ iIndex ];
			else
				return null;
		}

		public override bool 	RemoveData( int iIndex )
		{
			if( DataTable.ContainsKey( iIndex ) )
			{
				DataTable.Remove( iIndex );
				return true;
			}
			return false;
		}
		public override int Count()
		{
			return DataTable.Count;
		}
		public override void Destroy()
		{
			DataTable.Clear();
		}

		public override void LoadSync( DSFile ds )
		{
			if( ds == null )
				return;
			DataTable.Clear();

			int td_ = 0;
			byte[] col_ = null;
			int rcnt_ = 0;
			ds.ReadNumber( out td_ );
			ds.ReadBinary( out col_, td_ );
			ds.ReadNumber( out rcnt_ );

			// 테이블 행 갯수만큼 읽어들인다
			for( int r_ = 0; r_ < rcnt_; ++ r_ )
			{
				cLocaleBasicData temp = new cLocaleBasicData();

				// After the index come four string columns in the order Korea, English, Japan,
				// China.
				ds.ReadNumber( out temp.iIndex );
				ds.ReadString( out temp.strKorea );
				ds.ReadString( out temp.strEnglish );
				ds.ReadString( out temp.strJapan );
				ds.ReadString( out temp.strChina );

				// 딕셔너리에 넣는다.
				DataTable[ temp.iIndex ] = temp;
			} // for( int r_ = 0; r_ < rcnt_; ++ r_ )
		}
	}

	/// <summary>
	/// Same fields as cLocaleBasicData, kept as a separate type for the LocaleObject table.
	/// </summary>
	public class cLocaleObjectData
	{
		public int			iIndex;
		public string		strKorea;
		public string		strEnglish;
		public string		strJapan;
		public string		strChina;

		public cLocaleObjectData() {}
		public cLocaleObjectData(cLocaleObjectData info) { Cover(info); }

		public void	Cover(cLocaleObjectData info)
		{
			iIndex	= info.iIndex;
			strKorea	= info.strKorea;
			strEnglish	= info.strEnglish;
			strJapan = info.strJapan;
			strChina = info.strChina;
		}
	}

	/// <summary>
	/// Loads the same row layout as the LocaleBasic table into its own dictionary under the
	/// LocaleObject key.
	/// </summary>
	public class cTBL_BaseLocaleObject : cTBL_Base
	{
		public Dictionary< int, cLocaleObjectData > DataTable { get; private set; }

		public	cTBL_BaseLocaleObject()
		{
			strKey				= "LocaleObject";
			DSName				= "LocaleObject.bytes";
			CSName				= "TBL_BaseLocaleObject.cs";
			DataTable			= new Dictionary< int, cLocaleObjectData >();
		}

		public	cLocaleObjectData	FindData( int iIndex )
		{
			if( DataTable.ContainsKey( iIndex ) )
				return DataTable[ iIndex ];
			else
				return null;
		}

		public override bool 	RemoveData( int iIndex )
		{
			if( DataTable.ContainsKey( iIndex ) )
			{
				DataTable.Remove( iIndex );
				return true;
			}
			return false;
		}
		public override int Count()
		{
			return DataTable.Count;
		}
		public override void Destroy()
		{
			DataTable.Clear();
		}

		public override void LoadSync( DSFile ds )
		{
			if( ds == null )
				return;
			// Clearing here does not touch the LocaleBasic table; each table is rebuilt only by
			// its own LoadSync.
			DataTable.Clear();

			int td_ = 0;
			byte[] col_ = null;
			int rcnt_ = 0;
			ds.ReadNumber( out td_ );
			ds.ReadBinary( out col_, td_ );
			ds.ReadNumber( out rcnt_ );

			// 테이블 행 갯수만큼 읽어들인다
			for( int r_ = 0; r_ < rcnt_; ++ r_ )
			{
				cLocaleObjectData temp = new cLocaleObjectData();

				ds.ReadNumber( out temp.iIndex );
				ds.ReadString( out temp.strKorea );
				ds.ReadString( out temp.strEnglish );
				ds.ReadString( out temp.strJapan );
				ds.ReadString( out temp.strChina );

				// 딕셔너리에 넣는다.
				DataTable[ temp.iIndex ] = temp;
			} // for( int r_ = 0; r_ < rcnt_; ++ r_ )
		}
	}
}
