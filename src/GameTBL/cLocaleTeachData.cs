/*
 * Holds one LocaleTeach row, an index with one string per language, and the table class that reads
 * those rows from a DSFile into a dictionary keyed by iIndex. LoadSync reads a size-prefixed
 * block, then a row count, then each row's fields in a fixed order that must match the file's
 * columns.
 */
using System.Collections.Generic;

//--------------------------------------------------------------------------------------------------------------
namespace GameTBL
{
	public class cLocaleTeachData
	{
		public int						iIndex;			//인덱스
		public string					strKorea;		//한국어
		public string					strEnglish;		//영어
		public string					strJapan;		//일본어
		public string					strChina;		//중국어

		public cLocaleTeachData()
		{
		}

		public cLocaleTeachData(cLocaleTeachData info)
		{
			Cover(info);
		}

		/// <summary>
		/// Copies all five fields from info; a null info throws NullReferenceException.
		/// </summary>
		public void Cover(cLocaleTeachData info)
		{
			iIndex					= info.iIndex;
			strKorea				= info.strKorea;
			strEnglish				= info.strEnglish;
			strJapan				= info.strJapan;
			strChina				= info.strChina;
		}
	}
	
	public class cTBL_BaseLocaleTeach : cTBL_Base
	{
		public Dictionary<int, cLocaleTeachData> DataTable { get; private set; }
		
		public cTBL_BaseLocaleTeach()
		{
			strKey		= "LocaleTeach";
			DSName		= "LocaleTeach.bytes";
			CSName		= "TBL_BaseLocaleTeach.cs";
			DataTable	= new Dictionary<int, cLocaleTeachData>();
		}

		public cLocaleTeachData FindData(int iIndex)
		{
			if( DataTable.ContainsKey(iIndex))
				return DataTable[iIndex];
				
			return null;
		}

		public override bool RemoveData(int iIndex)
		{
			if( DataTable.ContainsKey(iIndex))
			{
				DataTable.Remove(iIndex);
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
			// A null file returns before Clear, so rows from an earlier load stay in place.
			if( ds == null ) return;

			//사이즈 읽기
			DataTable.Clear();
			{
				int						iSize		= 0;
				byte[]					pArray		= null;
				int						iCount		= 0;

				ds.ReadNumber(out iSize);
				// The size-prefixed block is read before the row count so the reads that follow
				// start at the right position.
				ds.ReadBinary(out pArray, iSize);

				//실제 데이터 갯수 읽기
				ds.ReadNumber(out iCount);

				//각각의 실제 데이터 읽기
				string strTemp = string.Empty;
				for(int i = 0; i < iCount; i++)
				{
					cLocaleTeachData info = new cLocaleTeachData();

					ds.ReadNumber(out info.iIndex);					//인덱스
					ds.ReadString(out info.strKorea);					//한국어
					ds.ReadString(out info.strEnglish);				//영어
					ds.ReadString(out info.strJapan);					//일본어
					ds.ReadString(out info.strChina);					//중국어

					// Indexer assignment means a repeated iIndex keeps the later row instead of
					// throwing.
					DataTable[info.iIndex] = info;
				}
			}
		}
	}
}//end namespace GameTBL
