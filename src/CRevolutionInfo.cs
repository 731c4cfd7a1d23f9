/*
 * Runs a four-second countdown that ChangedHero starts, and each Update ticks it by the frame
 * time. PerRemainTime holds the progress, e.g. 1 s left gives (4 - 1) / 4 = 0.75.
 */
using UnityEngine;


/// <summary>
///  ModeManager 미션 상태 돌입시 갱신 주기.
/// </summary>
public class CRevolutionInfo
{
	public int HeroStyle;
	
	public float CurRemainTime;
	public float PerRemainTime = 1;
	float RemainTime = 4;
    public CRevolutionInfo(int Type) { HeroStyle = Type; }

	public bool Update(){
		if(CurRemainTime > 0){
			CurRemainTime -= Time.deltaTime;
			PerRemainTime = ((RemainTime - CurRemainTime) / RemainTime) * 1f;
			return true;
		}
		return false;
	}
	public bool IsUpgradeHero() { return CurRemainTime <= 0; }
	public void ChangedHero() { CurRemainTime = RemainTime; }
}
