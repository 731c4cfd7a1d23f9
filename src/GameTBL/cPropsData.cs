/*
 * Defines the Props row and the table that reads those rows from a DSFile into a dictionary keyed
 * by Index. The loader consumes a size-prefixed block and a row count, then twelve columns per row
 * in file order. The type column arrives as a ePropType name and is stored as its integer value.
 * Lookups and removals report absent keys with null or false.
 */
using System;
using System.Collections.Generic;

//--------------------------------------------------------------------------------------------------------------
namespace GameTBL
{
	public class cPropsData
	{
		public int						Index;				//인덱스
		public int						Name;				//이름
		public int						Type;				//타입
		public string					Sprite;				//식별코드
		public float					Attr;				//속성
		public float					Option;				//옵션
		public int						Star;				//별단계
		public float					Scale;				//스케일
		public string					AttachParticle;				//자석
		public string					GainParticle;				//습득
		public string					TargetParticle;				//힐링
		public string					Audio;				//사운드

		public cPropsData()
		{
		}

		public cPropsData(cPropsData info)
		{
			Cover(info);
		}

		/// <summary>
		/// Copies all twelve fields from info onto this instance.
		/// </summary>
		public void Cover(cPropsData info)
		{
			Index					= info.Index;
			Name					= info.Name;
			Type					= info.Type;
			Sprite					= info.Sprite;
			Attr					= info.Attr;
			Option					= info.Option;
			Star					= info.Star;
			Scale					= info.Scale;
			AttachParticle			= info.AttachParticle;
			GainParticle			= info.GainParticle;
			TargetParticle			= info.TargetParticle;
			Audio					= info.Audio;
		}
	}
	
	public class cTBL_BaseProps : cTBL_Base
	{
		public Dictionary<int, cPropsData> DataTable { get; private set; }
		
		public cTBL_BaseProps()
		{
			strKey		= "Props";
			DSName		= "Props.bytes";
			CSName		= "TBL_BaseProps.cs";
			DataTable	= new Dictionary<int, cPropsData>();
		}

		public cPropsData FindData(int iIndex)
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
			// With no file, the method returns before Clear and the existing rows remain.
			if( ds == null ) return;

			//사이즈 읽기
			DataTable.Clear();
			{
				int						iSize		= 0;
				byte[]					pArray		= null;
				int						iCount		= 0;

				ds.ReadNumber(out iSize);
				// This block is consumed so the row count that follows is read at the correct
				// offset.
				ds.ReadBinary(out pArray, iSize);

				//실제 데이터 갯수 읽기
				ds.ReadNumber(out iCount);

				//각각의 실제 데이터 읽기
				string strTemp = string.Empty;
				for(int i = 0; i < iCount; i++)
				{
					cPropsData info = new cPropsData();

					// Fields are read in the file's column order, so any change here must match
					// the data file exactly.
					ds.ReadNumber(out info.Index);					//인덱스
					ds.ReadNumber(out info.Name);						//이름
					ds.ReadString(out strTemp);						//타입
	                // Converts the type name to its ePropType integer; a name the enum lacks makes
	                // Enum.Parse throw ArgumentException and ends the load.
	                info.Type = (int)((ePropType)Enum.Parse(typeof(ePropType), strTemp));
					ds.ReadString(out info.Sprite);					//식별코드
					ds.ReadFloat(out info.Attr);						//속성
					ds.ReadFloat(out info.Option);					//옵션
					ds.ReadNumber(out info.Star);						//별단계
					ds.ReadFloat(out info.Scale);						//스케일
					ds.ReadString(out info.AttachParticle);			//자석
					ds.ReadString(out info.GainParticle);				//습득
					ds.ReadString(out info.TargetParticle);			//힐링
					ds.ReadString(out info.Audio);					//사운드

					// A repeated Index replaces the earlier row rather than throwing.
					DataTable[info.Index] = info;
				}
			}
		}
	}
}//end namespace GameTBL
