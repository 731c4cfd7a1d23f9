using System;
using System.Collections.Generic;

using GameTBL;

namespace GameData
{
	[System.Serializable]
	public class DMission : DBase<CMissionSaveData>
    {
        public DMission()
        {

        }

		public static void CheckMission(long[] CheckList)
		{
			List<int> SuccessList = new List<int>();
			var MissionTable = TableManager.MissionTable.DataTable;

			// Mission Data 를 모두 순환
			foreach (var Mission in MissionTable)
			{
				cMissionData Reference = Mission.Value;

				// 타입을 확인하여 체크
				eMissionType MissionType = (eMissionType)Reference.Type;

				// 같은 Index 의 Mission 설정
				CMissionSaveData MySelf = Container.Mission.Get(Reference.Index);
				if (MySelf == null)
					continue;

				// Type 분류
				if (MissionType == eMissionType.Kill)
				{
					MySelf.AddCount((int)CheckList[(int)eMissionTag.KILL]);
				}
				else if (MissionType == eMissionType.Etc)
				{
					// SubType 으로 분류
					eMissionSubEtc SubEtc = (eMissionSubEtc)Reference.SubType;

					switch (SubEtc)
					{
						case eMissionSubEtc.Change: MySelf.AddCount((int)CheckList[(int)eMissionTag.SPEC_CHG]); break; // 몸 바꾸기
						case eMissionSubEtc.Jump: MySelf.AddCount((int)CheckList[(int)eMissionTag.Jump]); break; // 점프하기
						case eMissionSubEtc.Combo: MySelf.AddCount((int)CheckList[(int)eMissionTag.Combo]); break; // 콤보 횟수
                    }
				}
				else if (MissionType == eMissionType.Gain)
				{
					// SubType 으로 분류
					eMissionSubGain SubGain = (eMissionSubGain)Reference.SubType;

					switch (SubGain)
					{					
                        case eMissionSubGain.Items: MySelf.AddCount((int)CheckList[(int)eMissionTag.CollectItem]); break; // 아이템 획득
                        case eMissionSubGain.Artifact: MySelf.AddCount((int)CheckList[(int)eMissionTag.CollectArtifact]); break; // 유물 획득
						case eMissionSubGain.Collection: MySelf.AddCount((int)CheckList[(int)eMissionTag.CLT_ITEM_GET]); break; // 수집품 획득
						case eMissionSubGain.Scroe: MySelf.AddCount((int)CheckList[(int)eMissionTag.SCORE]); break; // 스코어 획득
						case eMissionSubGain.Gold: MySelf.AddCount((int)CheckList[(int)eMissionTag.GOLD]); break; // 골드 획득
						case eMissionSubGain.Key: MySelf.AddCount(GameManager.Instance.Key); break; // 열쇠 획득
						default: break;
					}
				}
				else if (MissionType == eMissionType.Open)
				{
					// 상자 오픈
					MySelf.AddCount(GameManager.Instance.BoxOpen);
				}

				// 완료 했다면 UI 로 알림
				if (MySelf.Count >= MySelf.GetMaxCount())
				{
					SuccessList.Add(Reference.Index);

					// 클리어 한 횟수만큼 추가(이미 클리어 한 퀘스트도 횟수로 추가)
					GameManager.Instance.SetScore(eGameScore.Mission, 1);
				}
			}

			UiManager.ShowMissionClear(SuccessList);
		}
    }
}
