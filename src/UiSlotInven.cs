	using UnityEngine;

public class UiSlotInven : UiSlotBase
{
	UISprite SprBlock;

	bool bBlock;

	public override void SetGameOjbect ()
	{
		base.SetGameOjbect();

		UISprite[] spr	= goRoot.GetComponentsInChildren<UISprite>(true);
		for(int i = 0 ; i < spr.Length ; ++i)
		{
			if(spr[i].name == "Block")
			{
				SprBlock = spr[i];
			}
		}
	}

	/// <summary>
	/// 해당 슬롯의 블럭 상태가 바뀔때...
	/// </summary>
	/// <param name="bNewBlock">If set to <c>true</c> b new block.</param>
	public void SetBlock(bool bNewBlock)
	{
		bBlock = bNewBlock;

		SprBlock.gameObject.SetActive(bBlock);

		if(bBlock)
		{	//해당 슬롯에 블럭이 되었다면 해당 슬롯의 아이콘을 공백으로 만들자.
			sprIcon.spriteName = string.Empty; 
		}
	}
	public override bool OnButtonSlotClicked (GameObject go)
	{
		if(bBlock)
		{
			return false;
		}

		if(iItemIndex == 0)
		{	//아이콘을 가지고 있지 않습니다.
			return false;
		}

		if(base.OnButtonSlotClicked (go))
		{
			UiIteminfo ItemInfo = noMonoSingleton<UiManager>.Instance.GetUI<UiIteminfo>(eUiID.Iteminfo);
			ItemInfo.Show();
			ItemInfo.SetItem(iItemIndex);
			return true;
		}

		return false;
	}
}
