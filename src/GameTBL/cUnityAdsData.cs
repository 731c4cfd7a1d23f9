/*
 * Defines the UnityAds row and the table that reads those rows from a DSFile into a dictionary
 * keyed by Index. Each row gives an eUNITYADS_ID name, stored as its integer value in PrimaryID,
 * then a placement string and a 64-bit retry time. Lookups and removals return null or false for
 * absent keys.
 */
using System;
using System.Collections.Generic;

//--------------------------------------------------------------------------------------------------------------
namespace GameTBL
{
	public class cUnityAdsData
	{
		public int						Index;
		public int						PrimaryID;
		public string					PLACEMENT_ID;
		public long						RetryTime;

		public cUnityAdsData()
		{
		}

		public cUnityAdsData(cUnityAdsData info)
		{
			Cover(info);
		}

		public void Cover(cUnityAdsData info)
		{
			Index					= info.Index;
			PrimaryID				= info.PrimaryID;
			PLACEMENT_ID			= info.PLACEMENT_ID;
			RetryTime				= info.RetryTime;
		}
	}
	
	public class cTBL_BaseUnityAds : cTBL_Base
	{
		public Dictionary<int, cUnityAdsData> DataTable { get; private set; }
		
		public cTBL_BaseUnityAds()
		{
			strKey		= "UnityAds";
			DSName		= "UnityAds.bytes";
			CSName		= "TBL_BaseUnityAds.cs";
			DataTable	= new Dictionary<int, cUnityAdsData>();
		}

		public cUnityAdsData FindData(int iIndex)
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
			// A null file returns before Clear, so existing rows stay loaded.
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
					cUnityAdsData info = new cUnityAdsData();

					ds.ReadNumber(out info.Index);
					ds.ReadString(out strTemp);
	                // The column holds an eUNITYADS_ID name; an unknown name makes Enum.Parse
	                // throw ArgumentException.
	                info.PrimaryID = (int)((eUNITYADS_ID)Enum.Parse(typeof(eUNITYADS_ID), strTemp));
					ds.ReadString(out info.PLACEMENT_ID);
					// RetryTime is read with ReadNumber64 into a long, unlike the int columns
					// before it.
					ds.ReadNumber64(out info.RetryTime);

					// A repeated Index keeps the last row read.
					DataTable[info.Index] = info;
				}
			}
		}
	}
}//end namespace GameTBL
