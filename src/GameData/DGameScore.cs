/*
 * Keeps one score record, with a best and a total, for each eGameScore value from 0 up to MAX. The
 * records are created in the constructor and again after every reset, so Get finds a record for
 * any of those values. Gold is tracked separately in lGold. Saving keys each record by its enum
 * name and adds a HaveGold entry. Loading removes those keys from the same dictionary before the
 * base loader reads what is left.
 */
using UnityEngine;
using System.Collections.Generic;

namespace GameData
{
    [System.Serializable]
    public class DGameScore : DBase<CGameScoreSaveData>
    {
        public DGameScore()
        {
            for (int i = 0; i < (int)eGameScore.MAX; ++i)
            {
                Add(i);
            }

            lGold = 0;
        }

        /// <summary>
        /// 패스가 아닌 골드 값
        /// </summary>
        public long lGold
        {
            get; private set;
        }

        public override void DataReset()
        {
            // 가장 상위 부모에 있는 코드 확인
            base.DataReset();

            // 새로 추가
            for (int i = 0; i < (int)eGameScore.MAX; ++i)
            {
                Add(i);
            }

            // 초기화
            lGold = 0;
        }


        #region Adder Function

        // 최고점 ( BEST ) 얻기
        public long GetBestScore(eGameScore ScoreID)
        {
            return Get((int)ScoreID).Best;
        }

        public long GetTotalScore(eGameScore ScoreID)
        {
            return Get((int)ScoreID).Total;
        }

        /// <summary>
        /// Total only grows, because zero or negative points leave it unchanged. For GameGold the
        /// amount is still added to lGold, so a negative InPoint lowers gold.
        /// </summary>
        public void SetScore(eGameScore ScoreID, long InPoint = 1)
        {
            CGameScoreSaveData Item = Get((int)ScoreID);

            // 점수 획득
            if (InPoint > 0)
                Item.Total += InPoint;

            if (ScoreID == eGameScore.GameGold)
            {
                lGold += InPoint;
            }
        }

        // 최고 기록을 세웠는가 ...
        public bool SetBestScore(eGameScore ScoreID, long InNewScore)
        {
            CGameScoreSaveData Item = Get((int)ScoreID);

            // The new score must be strictly greater. For example, with Best 500, a new score of
            // 500 returns false, while 501 returns true and sets Best to 501.
            if (Item.Best < InNewScore)
            {
                Item.Best = InNewScore;
                return true;
            }

            return false;
        }
        #endregion

        public override object RequestObject()
        {
            Dictionary<string, object> SerializeDic = new Dictionary<string, object>(GetCount());
            foreach (var kv in DataBase)
            {
                // Keys are enum names rather than numbers, which is why MakeObject looks each
                // record up by name.
                eGameScore enumKey = (eGameScore)kv.Key;
                SerializeDic.Add(enumKey.ToString(), kv.Value.Serialize());
            }

            // 확장 패스 데이터를 직렬화 추가.
            SerializeDic.Add("HaveGold", lGold);

            return SerializeDic;
        }

        public override void MakeObject(object o)
        {
            for (int i = 0; i < (int)eGameScore.MAX; ++i)
            {
                eGameScore EnumKey = (eGameScore)i;
                // ParseDic removes every key it finds from o. After this loop and the HaveGold
                // read, only keys that match neither remain for base.MakeObject, which parses them
                // as integer indices and adds them.
                Dictionary<string, object> dic = GameDataFormatter.ParseDic<Dictionary<string, object>>(ref o, EnumKey.ToString());

                Get((int)EnumKey).Deserialize(dic);
            }
            // 확장 패스 데이터를 역직렬화 추가
            lGold = GameDataFormatter.ParseDic<long>(ref o, "HaveGold");

            base.MakeObject(o);
        }
    }
}
