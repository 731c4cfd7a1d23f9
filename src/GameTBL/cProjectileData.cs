/*
 * Defines the Projectile row and the table that loads those rows from a DSFile into a dictionary
 * keyed by iIndex. The loader reads a size-prefixed block and a row count, then fifteen columns
 * per row in a fixed order that must match the file. The type column is converted from an
 * eProjectileType name to its integer value. FindData and RemoveData return null or false for
 * absent keys.
 */
using System;
using System.Collections.Generic;

//--------------------------------------------------------------------------------------------------------------
namespace GameTBL
{
	public class cProjectileData
	{
		public int						iIndex;				//인덱스
		public string					Sprite;				//리소스파일
		public float					SpawnFrame;				//프레임
		public int						Type;
		public bool						bRot;				//회전
		public float					Scale;				//스케일
		public float					Speed;				//스피드
		public float					Destroyer;				//소멸 시간
		public int						Creating;				//제작시간
		public float					Range;				//범위
		public float					BoxRange;
		public string					SpawnParticle;				//생성파티클
		public string					HitParticle;				//타격파티클
		public string					SpawnAudio;				//생성사운드
		public string					HitAudio;				//타격사운드

		public cProjectileData()
		{
		}

		public cProjectileData(cProjectileData info)
		{
			Cover(info);
		}

		/// <summary>
		/// Copies all fifteen fields. Cover overwrites an existing instance in place, while the
		/// copy constructor uses it to build a new one.
		/// </summary>
		public void Cover(cProjectileData info)
		{
			iIndex					= info.iIndex;
			Sprite					= info.Sprite;
			SpawnFrame				= info.SpawnFrame;
			Type					= info.Type;
			bRot					= info.bRot;
			Scale					= info.Scale;
			Speed					= info.Speed;
			Destroyer				= info.Destroyer;
			Creating				= info.Creating;
			Range					= info.Range;
			BoxRange				= info.BoxRange;
			SpawnParticle			= info.SpawnParticle;
			HitParticle				= info.HitParticle;
			SpawnAudio				= info.SpawnAudio;
			HitAudio				= info.HitAudio;
		}
	}
	
	public class cTBL_BaseProjectile : cTBL_Base
	{
		public Dictionary<int, cProjectileData> DataTable { get; private set; }
		
		public cTBL_BaseProjectile()
		{
			strKey		= "Projectile";
			DSName		= "Projectile.bytes";
			CSName		= "TBL_BaseProjectile.cs";
			DataTable	= new Dictionary<int, cProjectileData>();
		}

		public cProjectileData FindData(int iIndex)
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
			// Returning before Clear keeps any earlier rows when no file is given.
			if( ds == null ) return;

			//사이즈 읽기
			DataTable.Clear();
			{
				int						iSize		= 0;
				byte[]					pArray		= null;
				int						iCount		= 0;

				ds.ReadNumber(out iSize);
				// Reading this block moves the stream past it, so the row count is read from the
				// right position.
				ds.ReadBinary(out pArray, iSize);

				//실제 데이터 갯수 읽기
				ds.ReadNumber(out iCount);

				//각각의 실제 데이터 읽기
				string strTemp = string.Empty;
				for(int i = 0; i < iCount; i++)
				{
					cProjectileData info = new cProjectileData();

					ds.ReadNumber(out info.iIndex);					//인덱스
					ds.ReadString(out info.Sprite);					//리소스파일
					ds.ReadFloat(out info.SpawnFrame);				//프레임
					ds.ReadString(out strTemp);						//타입
	                // Stores the integer value of the named eProjectileType; an unknown name
	                // throws ArgumentException from Enum.Parse.
	                info.Type = (int)((eProjectileType)Enum.Parse(typeof(eProjectileType), strTemp));
					ds.ReadBool(out info.bRot);						//회전
					ds.ReadFloat(out info.Scale);						//스케일
					ds.ReadFloat(out info.Speed);						//스피드
					ds.ReadFloat(out info.Destroyer);					//소멸 시간
					ds.ReadNumber(out info.Creating);					//제작시간
					ds.ReadFloat(out info.Range);						//범위
					// BoxRange follows Range directly in the file, so inserting a read here would
					// shift every later column.
					ds.ReadFloat(out info.BoxRange);
					ds.ReadString(out info.SpawnParticle);			//생성파티클
					ds.ReadString(out info.HitParticle);				//타격파티클
					ds.ReadString(out info.SpawnAudio);				//생성사운드
					ds.ReadString(out info.HitAudio);					//타격사운드

					// Rows sharing an iIndex replace each other, and the last one read wins.
					DataTable[info.iIndex] = info;
				}
			}
		}
	}
}//end namespace GameTBL
