/*
 * Shows details for one character. Awake finds its labels by name among all children, inactive
 * ones included. SetChar writes only the name and description, taken from the hero table row.
 */
using UnityEngine;

public class UiCharInfo : UiBase
{
    UILabel lblCharName = null;
    UILabel lblCharDesc = null;
    UILabel lblJump = null;
    UILabel lblSpeed = null;
    UILabel lblAction = null;
    UILabel lblActionDesc = null;

    //////////////////////////////////////////////////////////////////////////
    //  Init
    public UiCharInfo()
        : base()
    {
    }

    //////////////////////////////////////////////////////////////////////////
    /// Unity Fuction
    protected override void Awake()
    {
        base.Awake();

        var labels = this.gameObject.GetComponentsInChildren<UILabel>(true);
        for(int i = 0; i < labels.Length; ++i)
        {
            // A field keeps null when no child label carries its name.
            if (labels[i].name == "TextTitle") lblCharName = labels[i];
            else if (labels[i].name == "TextDesc") lblCharDesc = labels[i];
            else if (labels[i].name == "TextJump") lblJump = labels[i];
            else if (labels[i].name == "TextSpeed") lblSpeed = labels[i];
            else if (labels[i].name == "TextAction") lblAction = labels[i];
            else if (labels[i].name == "TextActionDesc") lblActionDesc = labels[i];
        }
    }

    protected override void Start()
    {
        base.Start();
    }

    //////////////////////////////////////////////////////////////////////////
    /// Function
    public override void Show()
    {
        base.Show();
    }

    public void SetChar(int CharIndex)
    {
        var HeroData = TableManager.HeroTable.FindData(CharIndex);
        // An unknown index leaves the previously shown text in place.
        if (HeroData != null)
        {
            lblCharName.text = TableManager.GetObjectString(HeroData.Name);
            lblCharDesc.text = TableManager.GetObjectString(HeroData.Desc);
        }
    }

    public override void LocalizingUI()
    {
        base.LocalizingUI();
    }

    public override void OnButtonClicked(GameObject go)
    {
        base.OnButtonClicked(go);
    }
}
