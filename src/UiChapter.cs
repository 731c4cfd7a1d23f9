/*
 * Builds the chapter selection screen. UiChapter creates one slot per chapter table row and, on
 * every Show, fills them in table enumeration order. Each UiSlotChapter caches its marker children
 * and labels once, then derives its state from save data. A chapter with save data is open. It is
 * also marked current when it equals the saved map sector, and cleared when the table reports all
 * its stages cleared. A chapter without save data is locked. Clicking an open chapter stores it in
 * GameManager.IN_CHAPTER and shows the stage UI, while a locked one shows a popup.
 */
using UnityEngine;

public class UiSlotChapter : UiSlotBase
{
    UILabel lblStageCount = null;
    UILabel lblOpenGold = null;
    UISprite SprBannder = null;

    Transform TransNow = null;
    Transform TransOpen = null;
    Transform TransLock = null;
    Transform TransClear = null;

    bool bNow = false;
    bool bOpen = false;
    bool bLock = false;
    bool bClear = false;

    //////////////////////////////////////////////////////////////////////////
    // Class
    public UiSlotChapter()
        : base()
    {
    }

    public override void SetGameOjbect()
    {
        base.SetGameOjbect();

        GameObject go = this.goRoot;
        SprBannder = go.GetComponent<UISprite>();
        TransNow = go.transform.Find("Now");
        TransOpen = go.transform.Find("Open");
        TransLock = go.transform.Find("Lock");
        TransClear = go.transform.Find("Clear");

        var lbls = go.GetComponentsInChildren<UILabel>(true);
        for (int i = 0; i < lbls.Length; ++i)
        {
            // Labels are matched by name among all children, inactive ones included; if two labels
            // share a name, the later one wins.
            if (lbls[i].name == "StageCount") lblStageCount = lbls[i];
            else if (lbls[i].name == "TextOpenGold") lblOpenGold = lbls[i];
        }
    }

    public void SetInfo(GameTBL.cChapterData ChapterData)
    {
        if(ChapterData != null)
        {
            this.iItemIndex = ChapterData.iIndex;

            // The shown number comes from the slot position, not the chapter index: slot 0 reads
            // "1 - name".
            string strChapter = (this.iSlotIndex + 1).ToString();
            lblTitle.text = string.Format("{0} - {1}", strChapter, TableManager.GetObjectString(ChapterData.Name));
            lblStageCount.text = ChapterData.StageID.Count.ToString();
            lblOpenGold.text = GameHelper.Local.IntToAsNumber(ChapterData.OpenCost);
            SprBannder.spriteName = ChapterData.iIndex.ToString();

            // The flags are cleared on every call because the same slot objects are refilled each
            // time the screen is shown.
            bClear = false;
            bOpen = false;
            bLock = false;
            bNow = false;

            var savedata = GameData.Container.Chapter.Get(ChapterData.iIndex);
            if (savedata != null)
            {
                bClear = GameTBL.cTBL_Chapter.IsAllClear(ChapterData.iIndex);
                bOpen = true;
                bNow = GameClient.SaveData.MAP_SECTOR == this.iItemIndex;
            }
            else
            {
                bLock = true;
            }

            TransNow.gameObject.SetActive(bNow);
            // The Open marker is always hidden, so an open chapter is told apart only by the
            // missing Lock marker.
            TransOpen.gameObject.SetActive(false);
            TransLock.gameObject.SetActive(bLock);
            TransClear.gameObject.SetActive(bClear);
        }
    }
    public override void LocalizingUI()
    {
        base.LocalizingUI();
        lblTitle.trueTypeFont = ResourcesHelper.GetDefaultLanguageFont();
    }
    public override bool OnButtonSlotClicked(GameObject go)
    {
        if (base.OnButtonSlotClicked(go))
        {
            // bNow and bClear are only set where bOpen is also set, so this branch covers every
            // chapter with save data. The error branch is reached only when SetInfo never set a
            // flag.
            if(bNow || bClear || bOpen)
            {
                GameManager.IN_CHAPTER = this.iItemIndex;
                var ui = noMonoSingleton<UiManager>.Instance.GetUI<UiStage>(eUiID.Stage);
                ui.Show();
                return true;
            }
            else if(bLock)
            {
                var lockdesc = TableManager.GetSystemString(114);
                UiManager.ShowPopup(new FPopupText(lockdesc, null));
            }
            else
            {
                GameConsole.CLog.LogError("Type None...");
            }


        }
        return false;
    }
}

public class UiChapter : UiBasescroll<UiSlotChapter>
{
    public UiChapter()
        : base()
    {
    }
    protected override void Awake()
    {
        base.Awake();
    }

    //////////////////////////////////////////////////////////////////////////
    // Virtual UI -----------------------------------------------------------
    public override void Show()
    {
        base.Show();

        {
            int SlotIndex = 0;
            var enumerator = TableManager.ChapterTable.DataTable.GetEnumerator();
            while (enumerator.MoveNext())
            {
                // Assumes the table enumerates the same number of rows that CreateSlot used for
                // the slot count.
                GetSlot(SlotIndex++).SetInfo(enumerator.Current.Value);
            }
        }
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void LocalizingUI()
    {
        base.LocalizingUI();

        lblTitle.text = TableManager.GetSystemString(136);
    }
    //////////////////////////////////////////////////////////////////////////
    // Override UiBasescroll ------------------------------------------------
    protected override void CreateSlot()
    {
        base.CreateSlot();
        // The slot count is fixed once in Awake from the chapter table size.
        SetSlot(TableManager.ChapterTable.Count());
   }
   
}
