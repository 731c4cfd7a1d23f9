/*
 * Shows progress during a cloud save or load. Awake registers ChangeState as the cloud save/load
 * state callback. SetSave and SetLoad pick the icon and heading and clear earlier messages. Each
 * ChangeState call adds a message line to the State grid: the first reuses the template label, and
 * later ones clone it under the same parent. The clones are tracked so SetReset can destroy them.
 * Tapping TouchScreen hides the panel only after the cloud operation reports done.
 */
using UnityEngine;
using System.Collections.Generic;

public class UiCloudData : UiBase
{
    //////////////////////////////////////////////////////////////////////////
    // UI Node
    UISprite sprIcon = null;
    UILabel lblText = null;
    UIGrid GridState = null;
    [SerializeField]
    UILabel lblTextStateTemp = null;

    //////////////////////////////////////////////////////////////////////////
    // Data Node
    short StateCall = 0;
    /// <summary>
    /// Holds only the cloned labels; the template label is never added, so destroying this list
    /// leaves it intact.
    /// </summary>
    List<GameObject> CloneList = new List<GameObject>();

    //////////////////////////////////////////////////////////////////////////
    // INIT
    public UiCloudData()
        : base()
    {
    }

    protected override void Awake()
    {
        base.Awake();

        sprIcon = this.GetCacheComp<UISprite>("CloudIcon");
        lblText = this.GetCacheComp<UILabel>("TextClouding");
        GridState = this.GetCacheComp<UIGrid>("State");


        // 클라우드
        if(GameMode.cloudSaveLoad)
            GameMode.cloudSaveLoad.CloudSaveLoadState = (ChangeState);
    }

    protected override void Start()
    {
        base.Start();
    }

    protected override void FinderComponent()
    {
        base.FinderComponent();
        AddCacheComp("CloudIcon");
        AddCacheComp("TextClouding");
        AddCacheComp("State");
    }
    
    //////////////////////////////////////////////////////////////////////////
    // Function
    public override void Show()
    {
        base.Show();
    }

    public override void Hide()
    {
        base.Hide();
    }

    public override void LocalizingUI()
    {
        base.LocalizingUI();
        lblText.trueTypeFont = ResourcesHelper.GetDefaultLanguageFont();
    }

    public override void OnButtonClicked(GameObject go)
    {
        base.OnButtonClicked(go);

        if (go.name == "TouchScreen") {
            if (GameMode.cloudSaveLoad.IsDone())
                Hide();
        }
    }

    public void SetSave()
    {
        SetReset();
        sprIcon.spriteName = "save";
        lblText.text = TableManager.GetSystemString(124);
    }

    public void SetLoad()
    {
        SetReset();
        sprIcon.spriteName = "load";
        lblText.text = TableManager.GetSystemString(139);

    }

    private void SetReset()
    {
        // CloneList Remove
        for (int i = 0; i < CloneList.Count; ++i)
            Destroy(CloneList[i]);
        // CloneList Clear
        CloneList.Clear();
        // Reposition
        GridState.Reposition();
        // StateCall reset
        StateCall = 0;
    }

    public void ChangeState(int State, string sMessage)
    {
        UILabel desclbl = null;
        // Example: the first call writes into the template, and the second and third calls each
        // add a clone, leaving two entries in CloneList.
        if (StateCall == 0)
            desclbl = lblTextStateTemp;
        else
        {
            var clone = CopyTransform(lblTextStateTemp.gameObject, lblTextStateTemp.transform.parent);
            desclbl = clone.GetComponent<UILabel>();
            CloneList.Add(clone.gameObject);
        }

        desclbl.text = sMessage;
        StateCall++;
        GridState.Reposition();
    }
}
