/*
 * Defines the Shop row, four integers per row, and the table that reads shop rows from a DSFile
 * into a dictionary keyed by Index. After a size-prefixed block and a row count, each row's
 * columns are read in fixed order. Lookups and removals return null or false for absent keys.
 */
using System;
using System.Collections.Generic;

//--------------------------------------------------------------------------------------------------------------
namespace GameTBL
{
	public class cShopData
	{
		public int						Index;				//인덱스
		public int						ItemIndex;				//아이템
		public int						Price;				//가격
		public int						Sort;				//정렬

		public cShopData()
		{
		}

		public cShopData(cShopData info)
		{
			Cover(info);
		}

		public void Cover(cShopData info)
		{
			Index					= info.Index;
			ItemIndex				= info.ItemIndex;
			Price					= info.Price;
			Sort					= info.Sort;
		}
	}
	
	public class cTBL_BaseShop : cTBL_Base
	{
		public Dictionary<int, cShopData> DataTable { get; private set; }
		
		public cTBL_BaseShop()
		{
			strKey		= "Shop";
			DSName		= "Shop.bytes";
			CSName		= "TBL_BaseShop.cs";
			DataTable	= new Dictionary<int, cShopData>();
		}

		public cShopData FindData(int iIndex)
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
			// A null file returns before Clear, leaving earlier rows in place.
			if( ds == null ) return;

			//사이즈 읽기
			DataTable.Clear();
			{
				int						iSize		= 0;
				byte[]					pArray		= null;
				int						iCount		= 0;

				ds.ReadNumber(out iSize);
				// The block is read so the row count comes from the correct position.
				ds.ReadBinary(out pArray, iSize);

				//실제 데이터 갯수 읽기
				ds.ReadNumber(out iCount);

				//각각의 실제 데이터 읽기
				string strTemp = string.Empty;
				for(int i = 0; i < iCount; i++)
				{
					cShopData info = new cShopData();

					ds.ReadNumber(out info.Index);					//인덱스
					ds.ReadNumber(out info.ItemIndex);				//아이템
					ds.ReadNumber(out info.Price);					//가격
					ds.ReadNumber(out info.Sort);						//정렬

					// A repeated Index keeps only the last row read.
					DataTable[info.Index] = info;
				}
			}
		}
	}
}//end namespace GameTBL
