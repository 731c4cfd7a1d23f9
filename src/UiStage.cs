/*
 * Chapter stage list. Show looks up the current chapter and sizes the scroll list to its stage
 * count. It fills each UiSlotStage from the stage table, counts cleared stages from save data, and
 * shows the all-clear marker when every stage is cleared. The scroll is reset to its start after
 * each fill. Back, Start, Rank and Achieve are handled here without the base handler; other
 * buttons go to the base.
 */
using UnityEngine;

public class UiStage : UiBasescroll<UiSlotStage>
{
    [SerializeField]
    Transform TransAllclear;
    UILabel lblTutorial;
    UILabel lblOpenGold;
    UISprite SprBanner;
    bool bAllClear;

    public UiStage()
    {
        
    }

    protected override void Awake()
    {
        base.Awake();
        lblTutorial = GetCacheComp<UILabel>("TextAlertTutorial");
        lblOpenGold = GetCacheComp<UILabel>("TextOpenGold");
        SprBanner = GetCacheComp<UISprite>("Banner");
    }

    protected override void FinderComponent()
    {
        base.FinderComponent();
        AddCacheComp("TextAlertTutorial");
        AddCacheComp("TextOpenGold");
        AddCacheComp("Banner");
    }

    public override void LocalizingUI()
    {
        base.LocalizingUI();
        lblTitle.trueTypeFont = ResourcesHelper.GetDefaultLanguageFont();
    }

    public override void Show()
    {
        base.Show();
        GameTBL.cChapterData ChapterData = TableManager.ChapterTable.FindData(GameManager.IN_CHAPTER);
        if(ChapterData != null)
        {
            // SetSlot and ViewCount both take the chapter's stage count, and slot i below is
            // paired with StageID[i].
            SetSlot(ChapterData.StageID.Count);

            // 슬롯 카운트 만큼 대기하고 있도록 한다.
            ViewCount(ChapterData.StageID.Count);
            lblTitle.text = TableManager.GetObjectString(ChapterData.Name);
            SprBanner.spriteName = ChapterData.iIndex.ToString();

            // 클리어 한 카운트를 받아옴
            int ClearCount = 0;

            // 챕터안의 스테이지의 수 만큼 돈다.
            for(int i = 0; i < ChapterData.StageID.Count; i++)
            {
                UiSlotStage CurrentSlot = GetSlot(i);
                GameTBL.cStageData info = TableManager.StageTable.FindData(ChapterData.StageID[i]);
                CurrentSlot.SetInfo(info);

                // 클리어 한 스테이지가 이정도 있냐.
                GameData.CStageSaveData CSData = GameData.Container.Stage.Get(info.iIndex);
                // Counting reads the same save record that SetInfo reads for each slot.
                if(CSData != null)
                {
                    if(CSData.bClear)
                    {
                        ClearCount++;
                    }
                }
            }
            // With 8 stages and 8 cleared, the flag is true; a chapter with no stages also gives 0
            // >= 0, which is true.
            bAllClear = (ClearCount >= ChapterData.StageID.Count);
            // 챕터 올 클리어 UI 갱신
            TransAllclear.gameObject.SetActive(bAllClear);
        }

        // 1st ResetPosition
        if(Scroll)
        {
            // This runs even when the chapter lookup failed, so the list is still reset.
            Scroll.ResetPosition();
        }
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void OnButtonClicked(GameObject go)
    {
        // These names skip base.OnButtonClicked; ButtonStart is taken and does nothing.
        if(go.name == "ButtonBack")
        {
            Hide();
        }
        else if(go.name == "ButtonStart")
        {
        }
        else if(go.name == "ButtonRank")
        {
            GameSocialListener.SocialListener.ShowLeaderBoard();
        }
        else if(go.name == "ButtonAcheive")
        {
            GameSocialListener.SocialListener.ShowAchievements();
        }
        else
        {
            base.OnButtonClicked(go);
        }
    }
}
