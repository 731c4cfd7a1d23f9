/*
 * One row of the artifact list. SetGameOjbect binds the shared labels and icon plus three state
 * overlays found by child name, and it must run before SetInfo, which uses those overlays. SetInfo
 * fills the text from table data and chooses overlays by whether save data exists for the
 * artifact. A click on the accept button opens the item info screen for this artifact.
 */
using UnityEngine;

public class UIArtifactSlot : UiSlotBase
{
	protected Transform	TransNew;
	protected Transform	TransGet;
	protected Transform	TransDisable;

	public override void SetGameOjbect()
	{
		base.SetGameOjbect ();
		// Found only among direct children of the root, unlike the base class's search, which
		// covers the whole hierarchy.
		TransNew = goRoot.transform.Find ("SlotNew");
		TransGet = goRoot.transform.Find ("SlotGet");
		TransDisable = goRoot.transform.Find ("SlotDisable");
	}

	public override void LocalizingUI()
	{
		base.LocalizingUI ();
		lblTitle.trueTypeFont = ResourcesHelper.GetDefaultLanguageFont ();
		lblDesc.trueTypeFont = ResourcesHelper.GetDefaultLanguageFont ();
	}

	public void SetInfo(GameTBL.cArtifactData info)
	{
		iItemIndex = info.Index;

		lblTitle.text = TableManager.GetObjectString (info.Name);
		// The localized description is a format string, and Apply fills its {0} placeholder.
		lblDesc.text = string.Format (TableManager.GetObjectString (info.Desc), info.Apply );
		sprIcon.spriteName = info.Icon;

		GameData.CArtifactSaveData data = GameData.Container.Artifact.Get (iItemIndex);
		// Owned and new shows New and Get, owned only shows Get, and no save data shows only
		// Disable.
		TransNew.gameObject.SetActive (data != null && data.IsNew() );
		TransGet.gameObject.SetActive (data != null );
		TransDisable.gameObject.SetActive (data == null );
	}

	public override bool OnButtonSlotClicked (GameObject go)
	{
		// The base returns true only when the clicked object is this slot's accept button.
		bool ret = base.OnButtonSlotClicked (go);
		if (ret) 
		{
			UiIteminfo ClassUI = UiManager.Instance.GetUI<UiIteminfo> (eUiID.Iteminfo);
			ClassUI.Show ();
			ClassUI.SetArtfact (this.iItemIndex);
		}

		return ret;
	}
}
