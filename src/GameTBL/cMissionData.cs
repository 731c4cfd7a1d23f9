/*
 * Defines the Mission row and the table that reads mission rows from a DSFile into a dictionary
 * keyed by Index. Each row's type arrives as an eMissionType name and is stored as its integer
 * value. SubTypeStr and a numeric SubType are both kept, and cTBL_Mission converts SubTypeStr
 * after this base load. Lookups and removals return null or false for absent keys.
 */
using System;
using System.Collections.Generic;

//--------------------------------------------------------------------------------------------------------------
namespace GameTBL
{
	public class cMissionData
	{
		public int						Index;				//인덱스
		public int						Name;				//이름
		public int						Desc;				//설명
		public int						Type;				//타입
		public string					SubTypeStr;
		public int						SubType;				//적
		public string					Icon;				//식별코드
		public int						LvMax;				//최대레벨
		public int						Need;				//조건값
		public float					Upgrade;				//레벨업
		public int						Reward;				//보상

		public cMissionData()
		{
		}

		public cMissionData(cMissionData info)
		{
			Cover(info);
		}

		/// <summary>
		/// Copies every field one by one, and the copy constructor runs it to fill a new instance.
		/// </summary>
		public void Cover(cMissionData info)
		{
			Index					= info.Index;
			Name					= info.Name;
			Desc					= info.Desc;
			Type					= info.Type;
			SubTypeStr				= info.SubTypeStr;
			SubType					= info.SubType;
			Icon					= info.Icon;
			LvMax					= info.LvMax;
			Need					= info.Need;
			Upgrade					= info.Upgrade;
			Reward					= info.Reward;
		}
	}
	
	public class cTBL_BaseMission : cTBL_Base
	{
		public Dictionary<int, cMissionData> DataTable { get; private set; }
		
		public cTBL_BaseMission()
		{
			strKey		= "Mission";
			DSName		= "Mission.bytes";
			CSName		= "TBL_BaseMission.cs";
			DataTable	= new Dictionary<int, cMissionData>();
		}

		public cMissionData FindData(int iIndex)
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
			// A null file leaves the previously loaded rows untouched, because the return comes
			// before Clear.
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
					cMissionData info = new cMissionData();

					ds.ReadNumber(out info.Index);					//인덱스
					ds.ReadNumber(out info.Name);						//이름
					ds.ReadNumber(out info.Desc);						//설명
					ds.ReadString(out strTemp);						//타입
	                // The type column holds an eMissionType member name. A name not in the enum
	                // makes Enum.Parse throw ArgumentException and stops the load.
	                info.Type = (int)((eMissionType)Enum.Parse(typeof(eMissionType), strTemp));
					// SubTypeStr and SubType are two separate columns read in this order; swapping
					// the reads would misalign every later field.
					ds.ReadString(out info.SubTypeStr);
					ds.ReadNumber(out info.SubType);						//적
					ds.ReadString(out info.Icon);						//식별코드
					ds.ReadNumber(out info.LvMax);					//최대레벨
					ds.ReadNumber(out info.Need);						//조건값
					ds.ReadFloat(out info.Upgrade);					//레벨업
					ds.ReadNumber(out info.Reward);					//보상

					// A repeated Index overwrites the earlier row.
					DataTable[info.Index] = info;
				}
			}
		}
	}
}//end namespace GameTBL
