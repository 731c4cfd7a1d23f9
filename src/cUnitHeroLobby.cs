/*
 * A hero standing in the lobby: the hero row of its style, shown in the costume it wears.
 */
using UnityEngine;

public class cUnitHeroLobby : cUnitAnimation
{
	public GameTBL.cHeroData Info { get; private set; }

	public override void SetInfo(int Index)
	{
		base.SetInfo(Index);

		Info = TableManager.HeroTable.FindData(Index);
		if (Info != null && Info.Scale > 0f)
			SetScale(Info.Scale);

		UpdateCostume();
	}

	public void UpdateCostume()
	{
		int Style = Info != null ? Info.Style : ActorIndex;
		SkinIndex = GameData.Container.Costume.GetEquiped(Style);

		InitializeAnimation();
		UpdateAnimation(eUnitAnimation.Idle);
	}

	protected override void Update()
	{
		base.Update();

		UpdateRender();
	}
}
