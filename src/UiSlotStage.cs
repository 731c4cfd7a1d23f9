/*
 * One stage button in the stage list. SetGameOjbect finds the Now, Lock and Clear child markers
 * and the labels under the slot root. SetInfo then reads the stage's save record and turns on
 * exactly one marker. A stage with no save record is locked and cannot be started. Clicking a slot
 * that has a record makes it the current stage and loads the game level.
 */
using UnityEngine;

public class UiSlotStage : UiSlotBase
{
    int ChapterID;
    int StageID;

    UILabel lblBestTime;
    UILabel lblDistance;
    Transform TransNow;
    Transform TransLock;
    Transform TransClear;

    public UiSlotStage()
    {
    }

    public override void SetGameOjbect()
    {
        base.SetGameOjbect();

        // Children are looked up by exact name under goRoot, read after the base call has run.
        GameObject go = goRoot;
        TransNow = go.transform.Find("Now");
        TransLock = go.transform.Find("Lock");
        TransClear = go.transform.Find("Clear");

        UILabel[] Labels = go.GetComponentsInChildren<UILabel>(true);
        for(int i = 0; i < Labels.Length; i++)
        {
            if(Labels[i].name == "BestTime")
            {
                lblBestTime = Labels[i];
            }
            else if(Labels[i].name == "SlotDistance")
            {
                lblDistance = Labels[i];
            }
        }
    }

    public void SetInfo(GameTBL.cStageData info)
    {
        // A null info leaves the slot's IDs, title and markers as they were.
        if(info != null)
        {
            ChapterID = GameManager.IN_CHAPTER;
            StageID = info.iIndex;

            GameData.CStageSaveData CSData = GameData.Container.Stage.Get(this.StageID);
            
            // Whether a save record exists, not a table flag, decides whether the stage is open.
            if(CSData == null)
            {
                SetLock();
                lblTitle.text = string.Empty;
            }
            else
            {
                // Shows the slot's one-based position in the list rather than the stage ID.
                lblTitle.text = (iSlotIndex+1).ToString();

                if(CSData.bClear)
                {
                    SetClear();
                }
                else
                {
                    SetNow();
                }
            }
        }
    }

    /// <summary>
    ////// 현재 진행 해야하는 스테이지를 설정한다
    /// </summary>
    public void SetNow()
    {
        // Each of the three state methods turns on exactly one marker and hides the other two.
        TransNow.gameObject.SetActive(true);
        TransLock.gameObject.SetActive(false);
        TransClear.gameObject.SetActive(false);
    }

    /// <summary>
    ////// 클리어 되어 있지 않은 이후 스테이지는 Lock으로 되어 있다.
    /// </summary>
    public void SetLock()
    {
        TransNow.gameObject.SetActive(false);
        TransLock.gameObject.SetActive(true);
        TransClear.gameObject.SetActive(false);
    }

    /// <summary>
    ////// 클리어한 스테이지 UI로 변경해준다.
    /// </summary>
    public void SetClear()
    {
        TransNow.gameObject.SetActive(false);
        TransLock.gameObject.SetActive(false);
        TransClear.gameObject.SetActive(true);
    }

    public override bool OnButtonSlotClicked(GameObject go)
    {
        if(base.OnButtonSlotClicked(go))
        {
            // The same record check as in SetInfo, so a locked slot returns false even when the
            // base accepted the click.
            if(GameData.Container.Stage.Contains(this.StageID))
            {
                GameManager.IN_STAGE = this.StageID;
                LevelManager.Instance.SetLevel(eGameLevel.Game, true);
                return true;
            }
        }
        return false;
    }
}
