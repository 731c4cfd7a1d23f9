/*
 * Collection save data in which every newly added entry is flagged as new content. It also offers
 * a roll that may grant a random collection item the player does not own yet.
 */
using System.Collections.Generic;
using System.Linq;

using GameTBL;

namespace GameData
{
    [System.Serializable]
    public class DCollection : DBase<CCollectionSaveData>
    {
		public override void Add(int Index)
		{
			// 동적 할당
			base.Add(Index);

			// 새로운 컨텐츠로 등록
			CCollectionSaveData Item = Get(Index);
			Item.bContentNew = true;
		}

		/// <summary>
		/// Returns the granted table index, or 0 when the DefGainCollection probability check fails
		/// or the table has no more entries than are already owned.
		/// </summary>
		public static int NewCollection()
		{
			// 확률 획득
			int Probability = (int)TableManager.ConfigTable.Get(eGameConfig.DefGainCollection);

			// 판단
			if (GameHelper.Local.GetProbability(100, Probability) &&
				TableManager.CollectionTable.Count() > Container.Collection.GetCount())
			{
                // Table 을 List 로 복사
                // 랜덤 획득
                List<cCollectionData> TempList = TableManager.CollectionTable.DataTable.Values.ToList();

				// 아직 얻지 않은 것만 추림
				List<cCollectionData> ConditionalList = TempList.FindAll(
					delegate(cCollectionData Source)
					{
						return Container.Collection.Get(Source.Index) == null;
					}
				);
				
				// Unity's integer Range excludes its maximum, so the pick lies between 0 and Count
				// - 1.
				int Random = UnityEngine.Random.Range(0, ConditionalList.Count());
                int Index = ConditionalList[Random].Index;

				// 데이터 등록
				Container.Collection.Add(Index);
				return Index;
			}

			return 0;
		}
    }
}
