/*
 * Runs a generic scrolling list of slots. Each TSlot wrapper is bound to a copy of the single
 * origin slot object, and slot 0 is the origin object itself. Awake caches the title and count
 * labels and fills in a missing scroll view or grid. When an origin slot is assigned, it also
 * creates the slot list, lets the subclass's CreateSlot choose the slot count through SetSlot, and
 * lays out the grid. A click is routed back to its TSlot by reading the index out of the clicked
 * object's name, which SetSlot sets to "Slot" plus the index. The count label shows "current /
 * total", a plain count or a percentage of CurSlotCount.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class UiBasescroll<TSlot> : UiBase where TSlot : UiSlotBase, new()
{
    [SerializeField]
    protected UIScrollView Scroll;                          // 스크롤 설정용
    [SerializeField]
    protected UIGrid Grid;                                  // 그리드 설정용
    [SerializeField]
    protected GameObject OrigineSlot;                       // Origin Slot
    /// <summary>
    /// Stays null until InitContainer runs, and Awake only calls that when OrigineSlot is set;
    /// GetSlot, GetSlotCount, SetSlot, SlotClicked and LocalizingUI all read this list.
    /// </summary>
    List<TSlot> SlotList = null;                            // Slot Lists
    protected UILabel lblTitle = null;
    protected UILabel lblTotalCount = null;

    public int CurSlotCount { get; protected set; }       // 현재 슬롯의 전체 개수
    public int CurSelectItemIndex { get; protected set; } // 아이템 Index
    public int CurSelectSlotIndex { get; protected set; } // Slot의 Index

    //////////////////////////////////////////////////////////////////////////
    protected override void Awake()
    {
        base.Awake();

        lblTitle = this.GetCacheComp<UILabel>("TextTitle");
        lblTotalCount = this.GetCacheComp<UILabel>("TextTotalCount");

        // 0으로 초기화
        CurSlotCount = 0;
        CurSelectItemIndex = 0;
        CurSelectSlotIndex = 0;

        if (Scroll == null) {
            Scroll = this.SettingComponent<UIScrollView>();
        }
        if (Grid == null) {
            Grid = this.SettingComponent<UIGrid>();
        }

        // Origine Button input
        if (OrigineSlot != null)
        {
            // InitContainer must come first because SetSlot, reached through CreateSlot, reads
            // SlotList.Count.
            InitContainer();
            CreateSlot();
            Grid.Reposition();
        }

        InitDefaultScrollView();
    }

    protected override void FinderComponent()
    {
        base.FinderComponent();
        AddCacheComp("TextTitle");
        AddCacheComp("TextTotalCount");
    }

    protected override void Start()
    {
        base.Start();
    }

    //////////////////////////////////////////////////////////////////////////
    // protected ------------------------------------------------------------
    protected GameObject CopySlot(int Index)
    {
        // Index 0 reuses the origin object instead of cloning it. Every other index gets a
        // parentless clone that is then re-parented under the grid, or under the origin's parent
        // when there is no grid.
        GameObject copy = (Index == 0) ? OrigineSlot : MonoBase.CopyTransform(OrigineSlot.transform, null).gameObject;

        if (Grid != null) {
            copy.transform.SetParent(Grid.transform, false);
        }
        else {
            copy.transform.SetParent(OrigineSlot.transform.parent, false);
        }
        copy.name = "Slot" + Index.ToString();
        return copy;
    }

    // Setting Container
    protected void InitContainer()
    {
        if (this.SlotList == null) {
            this.SlotList = new List<TSlot>();
        }
    }

    // Create Slot
    protected virtual void CreateSlot()
    {
    }

    // Slot Initialize
    protected  void SetSlot(int SlotCount, short ContainerIndex = 0)
    {
        var container = this.SlotList;

        if (container.Count < SlotCount)
        {
            int cachecount = container.Count;
            // Only the missing slots are built, from the current count up to SlotCount. For
            // example, with 3 cached slots and SlotCount 5, this creates Slot3 and Slot4; the
            // first ever call also turns OrigineSlot into Slot0.
            for (int i = cachecount; i < SlotCount; ++i)
            {
                var copy = (i == 0) ? OrigineSlot : MonoBase.CopyTransform(OrigineSlot.transform, null).gameObject;
                copy.name = "Slot" + i.ToString();

                // Ngui 뎁스잡기
                if(Grid)
                    GameHelper.LocalNGUI.AddBox(copy, new Vector3(Grid.cellWidth, Grid.cellHeight, 0));
                else
                    GameHelper.LocalNGUI.AddBox(copy);

                GameHelper.LocalNGUI.AddBoxScrollview(copy);
                TSlot addslot = new TSlot();
                // The index is truncated to a byte, so slot 256 would be stored as 0.
                addslot.iSlotIndex = (byte)i;
                addslot.SetOwner(this);
                addslot.goRoot = copy;
                container.Add(addslot);
            }
            for (int i = 0; i < cachecount; ++i)
                container[i].goRoot.SetActive(true);
            // SetGameOjbect runs only for newly added slots, after they are activated; cached
            // slots keep the components they looked up earlier.
            for (int i = cachecount; i < SlotCount; ++i)
            {
                container[i].goRoot.SetActive(true);
                container[i].SetGameOjbect();
            }
        }
        else
        {
            // When shrinking, no slot is destroyed: extras are only deactivated. The list keeps
            // its largest size, so GetSlotCount can exceed CurSlotCount.
            for(int i = 0; i < container.Count; ++i)
                container[i].goRoot.SetActive(i < SlotCount);
        }

        if (Grid) {
            Grid.Reposition();
        }

        if (Scroll) {
            Scroll.ResetPosition();
        }

        // Records the requested count, not the list size. ViewTotalCount and ViewTotalPercent use
        // it as the total.
        CurSlotCount = SlotCount;
    }

    // Get Slot Count
    protected int GetSlotCount(short ScrollIndex = 0)
    {
        // Counts every created slot, including inactive ones.
        return SlotList.Count;
    }

    // Get Slot
    protected TSlot GetSlot(int SlotIndex, short ScrollIndex = 0)
    {
        return SlotList[SlotIndex];
    }

    protected void SetEmptySlot(short Count)
    {
        SetSlot(Count, 0);
    }

    public override void Show()
    {
        base.Show();
        // Each Show resets the count label to "0 / total" before the subclass fills its slots.
        ViewTotalCount(0);
    }
    public override void Hide()
    {
        base.Hide();
    }
    public override void LocalizingUI()
    {
        base.LocalizingUI();
        ContainerLocalizingUI(0);
    }
    private void ContainerLocalizingUI(short ContainerIndex)
    {
        for (int i = 0; i < SlotList.Count; ++i)
            SlotList[i].LocalizingUI();
    }
    public void InitDefaultScrollView()
    {
        UIScrollView[] scrollview = this.gameObject.GetComponentsInChildren<UIScrollView>(true);
        for (int i = 0; i < scrollview.Length; ++i) {
            // The true argument includes inactive children, so scroll views that are currently
            // hidden get the same momentum.
            scrollview[i].momentumAmount = 45.0f;
        }
    }

    public bool SlotClicked(GameObject go)
    {
        // Relies on GetRegexReplace turning a name such as "Slot3" into the list index 3.
        var index = GameHelper.Local.GetRegexReplace(go.name);
        // The selection indexes change only when the slot reports that it handled the click.
        if(this.SlotList[index].OnButtonSlotClicked(go))
        {
            CurSelectSlotIndex = this.SlotList[index].iSlotIndex;
            CurSelectItemIndex = this.SlotList[index].iItemIndex;
            return true;
        }

        return false;
    }

    public void ViewTotalCount(int CurCount)
    {
        if(lblTotalCount)
            lblTotalCount.text = string.Format("{0} / {1}", CurCount.ToString(), CurSlotCount.ToString());
    }

    public void ViewTotalPercent(float CurPer)
    {
        if (lblTotalCount)
        {
            // Example: CurPer 12 with CurSlotCount 40 gives 30.0, shown as "30%"; the int cast
            // drops any fraction, so 12.5% shows as 12%.
            var NowPer = (CurPer / CurSlotCount * 100.0f);
            lblTotalCount.text = string.Format("{0}%", (int)NowPer);
        }
    }

    public void ViewCount(int CurCount)
    {
        if (lblTotalCount)
            lblTotalCount.text = CurCount.ToString();
    }

    public override void OnButtonClicked(GameObject go)
    {
        base.OnButtonClicked(go);

        this.SlotClicked(go);
    }
}
