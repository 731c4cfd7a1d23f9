/*
 * Pre-run banner: Show titles it with the chapter name and a one-based stage number and starts a
 * short ready sequence that swaps the countdown text after one second.
 */
using UnityEngine;
using System.Collections;

public class UiRunningstart : UiBase
{
    UILabel lblTitle;
    UILabel lblBeginReady;

    public UiRunningstart()
    {
    }

    protected override void Awake()
    {
        base.Awake();
        lblTitle = GetCacheComp<UILabel>("TextStage");
        lblBeginReady = GetCacheComp<UILabel>("RunningCount");
    }

    protected override void FinderComponent()
    {
        base.FinderComponent();
        AddCacheComp("RunningCount");
        AddCacheComp("TextStage");
    }


    public override void Show()
    {
        base.Show();
        lblBeginReady.text = TableManager.GetSystemString(76);
        this.StartCoroutine(BeginReady());

        GameTBL.cChapterData CData = TableManager.ChapterTable.FindData(GameManager.IN_CHAPTER);
        // GetStageNum's result is shifted by one for display, so a result of 0 is shown as 1 after
        // the chapter name.
        int iStageNum = GameTBL.cTBL_Chapter.GetStageNum(CData, GameManager.IN_STAGE) + 1;

        lblTitle.text = string.Format("{0} .{1}", TableManager.GetObjectString(CData.Name), iStageNum.ToString());
    }

    public override void Hide()
    {
        base.Hide();
        this.StopCoroutine(BeginReady());
    }

    public override void LocalizingUI()
    {
        base.LocalizingUI();
        
        lblTitle.trueTypeFont = ResourcesHelper.GetDefaultLanguageFont();
    }

    System.Collections.IEnumerator BeginReady()
    {
        // Holds system string 76 for one second, then shows string 60 and waits one more second
        // before the coroutine ends.
        yield return new WaitForSeconds(1.0f);
        lblBeginReady.text = TableManager.GetSystemString(60);
        yield return new WaitForSeconds(1.0f);
    }
}
