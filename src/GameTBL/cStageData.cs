/*
 * Defines the Stage row and the table that loads stage rows from a DSFile into a dictionary keyed
 * by iIndex. The road column is stored as text and turned into a list of ints by the base class
 * Parse. The other columns are read as numbers in file order.
 */
using System;
using System.Collections.Generic;

//--------------------------------------------------------------------------------------------------------------
namespace GameTBL
{
	public class cStageData
	{
		public int						iIndex;				//인덱스
		/// <summary>
		/// Road starts as an empty list so LoadSync can AddRange into it directly.
		/// </summary>
		public List<int>				Road = new List<int>();				//길
		public int						Count;				//갯수
		public int						LimitSec;				//제한시간
		public int						ClearGold;				//클리어시골드

		public cStageData()
		{
		}

		public cStageData(cStageData info)
		{
			Cover(info);
		}

		public void Cover(cStageData info)
		{
			iIndex					= info.iIndex;
			// Cover builds a new list from info.Road, so changing the copy's road leaves the
			// source row unchanged.
			Road					= new List<int>(info.Road);
			Count					= info.Count;
			LimitSec				= info.LimitSec;
			ClearGold				= info.ClearGold;
		}
	}
	
	public class cTBL_BaseStage : cTBL_Base
	{
		public Dictionary<int, cStageData> DataTable { get; private set; }
		
		public cTBL_BaseStage()
		{
			strKey		= "Stage";
			DSName		= "Stage.bytes";
			CSName		= "TBL_BaseStage.cs";
			DataTable	= new Dictionary<int, cStageData>();
		}

		public cStageData FindData(int iIndex)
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
			// A null file returns before Clear, so earlier rows remain.
			if( ds == null ) return;

			//사이즈 읽기
			DataTable.Clear();
			{
				int						iSize		= 0;
				byte[]					pArray		= null;
				int						iCount		= 0;

				ds.ReadNumber(out iSize);
				ds.ReadBinary(out pArray, iSize);

				//실제 데이터 갯수 읽기
				ds.ReadNumber(out iCount);

				//각각의 실제 데이터 읽기
				string strTemp = string.Empty;
				for(int i = 0; i < iCount; i++)
				{
					cStageData info = new cStageData();

					ds.ReadNumber(out info.iIndex);					//인덱스
					ds.ReadString(out strTemp);						//길
					// The road column is a string handed to the base class Parse, and its result
					// is appended to Road.
					info.Road.AddRange(Parse(strTemp));					//길
					// This Count value is later overwritten with Road.Count by cTBL_Stage.
					ds.ReadNumber(out info.Count);					//갯수
					ds.ReadNumber(out info.LimitSec);					//제한시간
					ds.ReadNumber(out info.ClearGold);				//클리어시골드

					DataTable[info.iIndex] = info;
				}
			}
		}
	}
}//end namespace GameTBL
