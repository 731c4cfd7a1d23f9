using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace GameData
{
    [System.Serializable]
    public abstract class DBase<TData>
        where TData : SaveDataBase, new()
    {    
        protected Dictionary<int, TData> DataBase = new Dictionary<int, TData>();
        
        public string GetDataID()
        {
            return new TData().ToString();
        }
        //플레이 데이터는
        //챕터/ 보드 / 캐릭터 / 인벤 다 포함 
        //오브젝트 / 인벤 포함

        //플레이 데이터에서 테이블 행 갱신 함수

        //DGameScore 부터
        //Stage => Chapter => Player Data => Inventory => Stage Object 담겨진다.
        #region DataBase Function
        public bool Contains(int Index)
		{
			return DataBase.ContainsKey(Index);
		}

		public virtual TData Get(int Index)
		{
			TData GetValue = null;

			if (DataBase.ContainsKey(Index))
			{
				GetValue = DataBase[Index];
			}

			return GetValue;
		}

		public virtual void Add(int Index)
		{
			TData Value = Get(Index);
			if (Value == null)
			{
				TData NewDataBase = new TData();
				NewDataBase.Init(Index);

				DataBase.Add(Index, NewDataBase);
			}
		}

		public virtual void Remove(int Index)
		{
			TData Value = Get(Index);
			if (Value != null)
			{
				DataBase.Remove(Index);
            }
		}

		public virtual void DataReset()
		{
			foreach (TData Data in DataBase.Values)
			{
				Data.Reset();
			}

			DataBase.Clear();
		}

        public int NewCount()
        {
            List<TData> Value = DataBase.Values.ToList();
            List<TData> ResultList = Value.FindAll(t => t.IsNew());
            return ResultList.Count;
        }

		public int GetCount()
		{
			return DataBase.Count;
		}
		#endregion

		#region SAVE LOAD
		public virtual object RequestObject()
		{
			Dictionary<string, object> SerializeDic = new Dictionary<string, object>(GetCount());
			foreach (var kv in DataBase)
			{
				SerializeDic.Add(kv.Key.ToString(), kv.Value.Serialize());
			}

			return SerializeDic;
		}

        //스타트 시점에 GameDataManager의 Load=> _RESET ,_Deserialize를 실행시키는 상황으로 만든다.
        //Load Function의 인자는 바이트어레이 형식
        //SaveData
        //object 씩 붙여서 Serialize
		public virtual void MakeObject(object o)
		{
            if (o == null)
                return;
            Dictionary<string, object> dic = ((Dictionary<string, object>)o);
			foreach (var kv in dic)
			{
				int intKey = int.Parse(kv.Key);

				Add(intKey);
				Get(intKey).Deserialize(kv.Value);
			}
		}
        #endregion

    }
}
