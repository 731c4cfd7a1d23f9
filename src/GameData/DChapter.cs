/*
 * Chapter save data. CMD_AllChapter registers every chapter in the chapter table as an entry in
 * Container.Chapter, and every stage each chapter lists as an entry in Container.Stage; indices
 * that already exist are left as they are.
 */
using UnityEngine;

namespace GameData
{
	[System.Serializable]
	public class DChapter : DBase<CChapterSaveData>
	{
		public void CMD_AllChapter()
		{
			var Table = TableManager.ChapterTable.DataTable;
			foreach (var temp in Table)
			{
				var Value = temp.Value;
				Container.Chapter.Add(Value.iIndex);
				for(int i = 0; i<Value.StageID.Count; i++)
				{
					Container.Stage.Add(Value.StageID[i]);
                    //ChapterTable에 추가된 챕터 정보들을
                    //Add(Value.iIndex) , Add(Value.StageID[i]) => DataBase에 추가 한다.

                }
			}
		}
	}
}
