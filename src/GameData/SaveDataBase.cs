using UnityEngine;
using System.Collections.Generic;
using System;

namespace GameData
{
    //Reset - Contents New 플래그 초기화
    //Init - Index 커스텀(DGameScore 참고)

	[Serializable]
    public abstract class SaveDataBase : IDataBase
    {
		public SaveDataBase()
		{
			ContentIndex = 0;
			bContentNew = false;
		}

		public int ContentIndex { get; set; }
		public bool bContentNew { private get; set; }

		public virtual void Init(int InIndex)
		{
			ContentIndex = InIndex;
		}

        // 초기화 관련 부분은 Reset 으로 완벽하게
        // 클라우드의 경우 중앙 처리하는 형식으로 데이터 처리

		public virtual void Reset()
		{
			bContentNew = false;
		}       

        public virtual bool IsNew()
        {
            return bContentNew;
        }

		public virtual object Serialize()
		{
			Dictionary<string, object> SerializeDic = new Dictionary<string, object>
			{
				{"Index", ContentIndex},
				{"New", bContentNew }
			};

			return SerializeDic;
		}

		public virtual void Deserialize(object o)
		{
			ContentIndex = GameDataFormatter.ParseDic<int>(ref o, "Index");
			bContentNew = GameDataFormatter.ParseDic<bool>(ref o, "New");
		}
	}
}
