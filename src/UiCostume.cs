/*
 * Runs the costume screen. UiCostume shows four hero buttons and nine reusable slots. Picking a
 * hero lists that hero's costumes by ascending price and blanks the unused slots. A slot shows its
 * price when the costume is not owned; when owned, it shows the title and a now marker if it is
 * the hero's equipped costume, falling back to the table default when nothing is equipped.
 * Clicking an unowned costume buys it if gold suffices, and clicking an owned, unequipped one
 * equips it. After either, the owner refreshes the hero icon and all slots and pushes an update
 * message to LevelManager.
 */
using UnityEngine;

public class UiSlotCostume : UiSlotBase
{
    ////////////////////////////////////////////////////////
    // INNER VALUE /////////////////////////////////////////
    Transform TransPrice = null;
    Transform TransNow = null;
    /// <summary>
    /// Cached in SetInfo so a click checks and deducts the same price the slot displays.
    /// </summary>
    int SavePrice = 0;

    ////////////////////////////////////////////////////////
    // INNER FUNCITON /////////////////////////////////////
    public override void SetGameOjbect()
    {
        base.SetGameOjbect();

        TransPrice = goRoot.transform.Find("SlotBackPrice");
        TransNow = goRoot.transform.Find("SlotNow");
    }

    public void SetInfo(GameTBL.cCostumeData info)
    {
        if (info != null)
        {
            this.iItemIndex = info.Index;
            SavePrice = info.Price;

            this.lblTitle.text = TableManager.GetObjectString(info.Name);
            this.lblDesc.text = GameHelper.Local.IntToAsNumber(SavePrice);
            this.sprIcon.spriteName = "Costume" + info.Index.ToString();
            this.sprIcon.MakePixelPerfect();
            // Applied after MakePixelPerfect, so the icon draws at 2.5 times its native size.
            sprIcon.transform.localScale = new Vector3(2.5f, 2.5f);

            CostumeUpdate();
        }
        else
        {
            // An item index of 0 marks a blank slot; OnButtonSlotClicked ignores it through its
            // greater-than-zero check.
            this.iItemIndex = 0;
            TransPrice.gameObject.SetActive(false);
            TransNow.gameObject.SetActive(false);

            SavePrice = 0;
            this.lblTitle.text = string.Empty;
            this.lblDesc.text = string.Empty;
            this.sprIcon.spriteName = string.Empty;
        }
    }

    public void CostumeUpdate()
    {
        var info = TableManager.CosTumeTable.FindData(this.iItemIndex);
        if (info != null)
        {
            var costume = GameData.Container.Costume.Get(this.iItemIndex);
            if (costume != null)
            {
                lblTitle.gameObject.SetActive(true);
                TransPrice.gameObject.SetActive(false);

                int PlayerCostume = GameData.Container.Costume.GetEquiped(info.Target);
                // An equipped value of 0 means nothing is equipped, so the table's default costume
                // for that target counts as worn.
                if (PlayerCostume == 0)
                    PlayerCostume = TableManager.CosTumeTable.GetDefaultIndex(info.Target);
                TransNow.gameObject.SetActive(PlayerCostume == this.iItemIndex);
            }
            else
            {
                lblTitle.gameObject.SetActive(false);
                TransPrice.gameObject.SetActive(true);
                TransNow.gameObject.SetActive(false);
            }
        }
    }

    public override bool OnButtonSlotClicked(GameObject go)
    {
        if (base.OnButtonSlotClicked(go))
        {
            if (iItemIndex > 0)
            {
                var info = TableManager.CosTumeTable.FindData(iItemIndex);
                var data = GameData.Container.Costume.Get(iItemIndex);
                if (data == null)
                {
                    // With too little gold, only a popup is shown: nothing is deducted or added
                    // and the click returns false.
                    if (gScore.GetGold() < SavePrice)
                    {
                        UiManager.ShowPopup(new FPopupText(127, null));
                        return false;
                    }
                    // Gold is taken by passing the negated price to SetScore.
                    GameData.Container.Score.SetScore(eGameScore.GameGold, -SavePrice);

                    string costummsg = string.Format(TableManager.GetSystemString(138), TableManager.GetObjectString(info.Name));
                    UiManager.ShowPopup(new FPopupText(costummsg, null));

                    // Buying only adds the costume to the owned set; a second click on the
                    // now-owned slot equips it.
                    GameData.Container.Costume.Add(this.iItemIndex);
                    AudioPlayer.PlaySfx("Present");
                }
                else
                {
                    int PlayerCostume = GameData.Container.Costume.GetEquiped(info.Target);
                    // Clicking the costume that is already equipped does nothing and skips the
                    // refresh below.
                    if (PlayerCostume == iItemIndex) return false;

                    GameData.Container.Costume.SetEquiped(info.Target, this.iItemIndex);
                }


                // Refreshes the hero button icon first, then every slot's owned and now state, so
                // the new purchase or equip shows at once.
                if (this.Owner != null)
                {
                    var ui = (this.Owner as UiCostume);
                    ui.SetCostumeInit(info.Target);
                    ui.UpdateCostumeList();

                    noMonoSingleton<LevelManager>.Instance.PushOperationID(new GameMessaging.FCostumeUpdate(info.Target));
                }

                return true;
            }
        }
        return false;
    }


    public override void LocalizingUI()
    {
        base.LocalizingUI();
        lblTitle.trueTypeFont = ResourcesHelper.GetDefaultLanguageFont();
    }
}

public class UiCostume : UiBasescroll<UiSlotCostume> 
{
    /// <summary>
    /// Indexes 0 to 3 match both the hero table index and the costume target used by SetCostumeInit
    /// and SetCostumeList.
    /// </summary>
    UIButton[] BtnCostume = new UIButton[4];
    UISprite SprSelector = null;

    /// <summary>
    /// Remembered so the next Show reopens the last hero picked.
    /// </summary>
    int SelectIndex = 0;

    public UiCostume()
        : base()
    {
    }

    protected override void Awake()
    {
        base.Awake();

        BtnCostume[0] = this.GetCacheComp<UIButton>("HeroCostume1");
        BtnCostume[1] = this.GetCacheComp<UIButton>("HeroCostume2");
        BtnCostume[2] = this.GetCacheComp<UIButton>("HeroCostume3");
        BtnCostume[3] = this.GetCacheComp<UIButton>("HeroCostume4");
        SprSelector = this.GetCacheComp<UISprite>("HeroSelector");
    }
    protected override void Start()
    {
        base.Start();
    }

    protected override void FinderComponent()
    {
        base.FinderComponent();
        // Ui Root 0
        AddCacheComp("HeroCostume1");
        AddCacheComp("HeroCostume2");
        AddCacheComp("HeroCostume3");
        AddCacheComp("HeroCostume4");
        AddCacheComp("HeroSelector");
    }

    protected override void CreateSlot()
    {
        base.CreateSlot();

        // The count is fixed at nine, so a hero with more costumes shows only the nine cheapest.
        SetSlot(9);
    }


    //////////////////////////////////////////////////////////////////////////
    // Virtual UI -----------------------------------------------------------

    
    public override void Show()
    {
        base.Show();

        for (int i = 0; i < 4; ++i)
        {
            SetCostumeInit(i);
        }

        SetCostumeList(SelectIndex);
    }

    public override void LocalizingUI()
    {
        base.LocalizingUI();
        this.lblTitle.text = TableManager.GetSystemString(137);

        for(int i = 0; i < 4; ++i)
        {
            var heroTbl = TableManager.HeroTable.FindData(i);
            var HeroName = BtnCostume[i].transform.Find("HeroName").GetComponent<UILabel>();
            HeroName.text = TableManager.GetObjectString(heroTbl.Name);
            HeroName.trueTypeFont = ResourcesHelper.GetDefaultLanguageFont();

        }
    }

    public override void OnButtonClicked(GameObject go)
    {
        // Hero buttons are handled here without calling the base, so they never go through the
        // slot click lookup.
        if (go.name == "Blind")
        {
            this.Hide();
        }
        else if(go.name.Contains("HeroCostume"))
        {
            // The button names are numbered from 1, so subtracting one gives the 0-based hero
            // index; HeroCostume3 gives 2.
            var iHeroTableIndex = GameHelper.Local.GetRegexReplace(go.name) - 1;
            SelectIndex = iHeroTableIndex;
            SetCostumeList(iHeroTableIndex);
        }
        else
            base.OnButtonClicked(go);
    }

    public void SetCostumeList(int TargetIndex)
    {
        var listCostume = TableManager.CosTumeTable.FindDataListByTarget(TargetIndex);
        // Sorts by ascending price, so the cheapest costume lands in slot 0.
        listCostume.Sort(delegate(GameTBL.cCostumeData x, GameTBL.cCostumeData y)
        {
            return x.Price.CompareTo(y.Price);
        });
        // When the hero has no costumes, the slots and count keep their previous contents; only
        // the selector moves.
        if (listCostume != null && listCostume.Count > 0)
        {
            for (int i = 0; i < GetSlotCount(); ++i)
            {
                if (i < listCostume.Count)
                    GetSlot(i).SetInfo(listCostume[i]);
                else
                    GetSlot(i).SetInfo(null);
            }
            // Shows the listed costumes against the nine slots, for example "5 / 9".
            ViewTotalCount(listCostume.Count);
        }

        if (SprSelector)
        {
            SprSelector.gameObject.SetActive(true);
            SprSelector.transform.position = BtnCostume[TargetIndex].transform.position;
        }
    }

    // 코스툼 변경이 되었을 때
    public void UpdateCostumeList()
    {
        for (int i = 0; i < GetSlotCount(); ++i)
        {
            GetSlot(i).CostumeUpdate();
        }
    }

    public void SetCostumeInit(int HeroStyle)
    {
        int iTableIndex = HeroStyle;
        
        var HeroIcon = BtnCostume[iTableIndex].transform.Find("HeroIcon").GetComponent<UISprite>();
        var HeroName = BtnCostume[iTableIndex].transform.Find("HeroName").GetComponent<UILabel>();

        var heroTbl = TableManager.HeroTable.FindData(iTableIndex);
        // Uses the same fallback as CostumeUpdate: 0 means nothing equipped, so the default
        // costume for the hero's table Index is shown.
        int iCosTableIndex = GameData.Container.Costume.GetEquiped(iTableIndex);
        if (iCosTableIndex == 0)
            iCosTableIndex = TableManager.CosTumeTable.GetDefaultIndex(heroTbl.Index);

        var costumetbl = TableManager.CosTumeTable.FindData(iCosTableIndex);
        if (costumetbl != null)
        {
            HeroIcon.spriteName = "Costume" + costumetbl.Index.ToString();
        }
        HeroIcon.MakePixelPerfect();
        // Set after MakePixelPerfect, so button icons draw at twice their native size.
        HeroIcon.transform.localScale = Vector3.one * 2.0f;
        HeroName.text = TableManager.GetObjectString(heroTbl.Name);
    }
}
