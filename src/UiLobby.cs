	/*
	 * Main lobby panel that routes button clicks to other UIs and slides its own content sideways
	 * to reveal a sub panel. Slide records the direction, swaps CurUi and parents the new sub
	 * panel under a slider anchor. Update then runs SlideMove, which eases this panel toward the
	 * target until it is within 2.25 units, and SetPresent, which shows the present cooldown. Show
	 * binds the exit button to OnExit, so back first slides home and, once home, toggles the
	 * options panel.
	 */
	using UnityEngine;

public class UiLobby : UiBase {
	//컨텐츠가 들어갈 영역의 트랜스폼.
	[SerializeField]
	GameObject SliderLeft;
	[SerializeField]
	GameObject SliderRight;
	[SerializeField]
	GameObject ParentInven;
	//UI
	UILabel lblPresentRetry;

	//표시하는 선물 대기 시간.
	GameHelper.GameTime DisplayPresent = new GameHelper.GameTime();
		

	[SerializeField]
	UiNew NewMission;
	[SerializeField]
	UiNew NewArtifact;
	[SerializeField]
	UiNew NewCollection;



	/// <summary>
	/// Reset means the home position; Left or Right means a sub panel is shown.
	/// </summary>
	eDirection SliderDirection;
	bool bSlide;	//애니메이션이 진행중인가...
	
	/// <summary>
	/// The sub panel attached to a slider anchor, or null before the first slide.
	/// </summary>
	UiBase CurUi;

	/// <summary>
	/// Multiplier on deltaTime for the lerp; larger values close the gap faster.
	/// </summary>
	[SerializeField]
	float SlideSpeed = 8f;
		
	public UiLobby() {
	}

	protected override void Awake ()
	{
		base.Awake ();
		lblPresentRetry = GetCacheComp<UILabel>("TextPresentRetry");
		// The label stays hidden until SetPresent finds a positive cooldown.
		lblPresentRetry.gameObject.SetActive(false);
	}

	protected override void FinderComponent()
	{
		base.FinderComponent ();

		AddCacheComp ("TextPresentRetry");
	}

	/// Use this for initialization
	protected override void Start() {
		base.Start();
	}

	public override void Show()
	{
		base.Show ();

		UiExit exit = noMonoSingleton<UiManager>.Instance.GetUI<UiExit>(eUiID.Exit);
		exit.ClickedAction = OnExit;

		// The new-content badges are refreshed each time the lobby opens.
		CheckNewContents();
	}

	/// <summary>
	/// An unassigned badge is skipped. Each counter shows the matching save container's NewCount.
	/// </summary>
	void CheckNewContents()
	{
		if(NewMission)
		{
			NewMission.SetCount(GameData.Container.Mission.NewCount());
		}
		if(NewArtifact)
		{
			NewArtifact.SetCount(GameData.Container.Artifact.NewCount());
		}
		if(NewCollection)
		{
			NewCollection.SetCount(GameData.Container.Collection.NewCount());
		}
	}

	void Update()
	{
		SlideMove();
		SetPresent();
	}

	public override void LocalizingUI()
	{
		//번역 적용.
		base.LocalizingUI();

		UILabel[] lbl = gameObject.GetComponentsInChildren<UILabel>(true);
		for(int i = 0 ; i < lbl.Length ; ++i)
		{
			// Labels are matched by object name, inactive ones included; labels with other names
			// keep their text.
			if(lbl[i].name == "TextStart")				lbl[i].text = TableManager.GetSystemString(30);
			else if(lbl[i].name == "MissionName")		lbl[i].text = TableManager.GetSystemString(69);
			else if(lbl[i].name == "ArtifactName")		lbl[i].text = TableManager.GetSystemString(70);
			else if(lbl[i].name == "CollectionName")	lbl[i].text = TableManager.GetSystemString(71);
			else if(lbl[i].name == "BagName")			lbl[i].text = TableManager.GetSystemString(72);
			else if(lbl[i].name == "InvenName")			lbl[i].text = TableManager.GetSystemString(73);
			else if(lbl[i].name == "GameInfoName")		lbl[i].text = TableManager.GetSystemString(94);
		}
	}

	public override void OnPress()
	{
		base.OnPress();

	}

	public override void OnButtonClicked (GameObject go)
	{
		base.OnButtonClicked (go);

		if(go.name == "GameStart")
		{
			noMonoSingleton<UiManager>.Instance.Show(eUiID.Chapter);
		}
		else if(go.name == "ButtonMission")
		{
			// Every sub panel slides Right: the content is parented under SliderLeft while the
			// lobby moves toward SliderRight's position.
			Slide(eDirection.Right, noMonoSingleton<UiManager>.Instance.GetUI(eUiID.Mission));
		}
		else if(go.name == "ButtonArtifact")
		{
			Slide(eDirection.Right, noMonoSingleton<UiManager>.Instance.GetUI(eUiID.Artifact));
		}
		else if(go.name == "ButtonCollection")
		{
			Slide(eDirection.Right, noMonoSingleton<UiManager>.Instance.GetUI(eUiID.Collection));
		}
		else if(go.name == "ButtonBag")
		{
			Slide(eDirection.Right, noMonoSingleton<UiManager>.Instance.GetUI(eUiID.Bag));
		}
		else if(go.name == "ButtonGameInfo2")
		{
			noMonoSingleton<UiManager>.Instance.Show(eUiID.Histroy);
		}
		else if(go.name == "ButtonInven")
		{	//인벤 셋팅 
			UiBase pop = noMonoSingleton<UiManager>.Instance.GetUI(eUiID.Inven);
			// The inventory is placed at ParentInven and its visibility is flipped, so the same
			// button opens and closes it.
			pop.SetPosition(ParentInven.transform.position);
			pop.IsShow = !pop.IsShow;
		}

		else if(go.name == "GameScore")
		{
			noMonoSingleton<UiManager>.Instance.Show(eUiID.Histroy);
		}

		else if(go.name == "GameGold")
		{
		}
		else if(go.name == "ButtonAds")
		{
		}
		else if(go.name == "ButtonGameInfo")
		{	//통계에 대한 정보 페이지 
			noMonoSingleton<UiManager>.Instance.Show(eUiID.Histroy);
		}
		else if(go.name == "ButtonRank")
		{	//Platform API
			GameSocialListener.SocialListener.ShowLeaderBoard();
		}
		else if(go.name == "ButtonAchieve")
		{	//Platform API
			GameSocialListener.SocialListener.ShowAchievements();
		}
		else if(go.name == "ButtonAnothergame")
		{	//Platform API
			GameSocialListener.SocialListener.ShowAnotherGame();
		}
		else if(go.name == "ButtonReview")
		{	//Platform API
			GameSocialListener.SocialListener.ShowReviewPage();
		}
		else if(go.name == "ButtonPresent")
		{	//선물 UI
			// The present UI opens only while the save timer reports enabled.
			if(GameClient.SaveTimer._ISENABLE())
			{
				noMonoSingleton<UiManager>.Instance.Show(eUiID.Present);
			}
		}
		else if(go.name == "ButtonCostume")
		{	//코스튬 UI
			noMonoSingleton<UiManager>.Instance.Show(eUiID.Costume);
		}
		else if(go.name == "ButtonContetns")
		{
		}
	}

	/// <summary>
	/// 왼또는 오른쪽 패널이 활성화되어 있을때 완료버튼을 누르면,
	/// 본 정보 패널로 이동하게 합니다.
	/// </summary>
	public void OnExit(bool bClose = true)
	{
		if(bClose)
		{
			// Back while a sub panel is shown slides home; at home it toggles the options panel
			// instead. With bClose false nothing happens.
			if(SliderDirection != eDirection.Reset)
			{
				Slide(eDirection.Reset);
			}
			else
			{	//컨텐츠가 초기화된 상태라면...
				UiOption pop = noMonoSingleton<UiManager>.Instance.GetUI<UiOption>(eUiID.Option);
				pop.IsShow = !pop.IsShow;
			}
		}
	}

	/// <summary>
	/// Returns true when already home; otherwise it starts the slide home and returns false.
	/// </summary>
	public bool ISSlideReset()
	{
		if(SliderDirection != eDirection.Reset)
		{
			Slide(eDirection.Reset);
			return false;
		}
		return true;
	}

	public void Slide(eDirection Dir, UiBase NextUi = null)
	{
		// Every slide puts the exit button into back mode.
		UiExit exit = noMonoSingleton<UiManager>.Instance.GetUI<UiExit>(eUiID.Exit);
		exit.SetBackState(eExitType.Back);

		SliderDirection = Dir;
		bSlide = true;

		// In the reset case the current sub panel stays attached during the slide; SlideMove hides
		// it when the lobby arrives home.
		if(NextUi == null)
		{	//리셋이라면...
			CheckNewContents();
			exit.BtnBottomShowHide(false);
			return;
		}

		// The old panel is moved back under UIROOT before hiding, so it no longer travels with the
		// slider.
		if(CurUi != null)
		{
			CurUi.transform.SetParent(UiManager.UIROOT, false);
			CurUi.Hide();
		}

		CurUi = NextUi;
		CurUi.Show();

		// Left and Right parent the new panel to the opposite anchor. Any other direction with a
		// next UI refreshes the badges and hides the bottom button, as a reset does.
		switch(Dir)
		{
			case eDirection.Left:
				CurUi.transform.SetParent(SliderRight.transform, false);
				exit.BtnBottomShowHide(true);
				break;
			case eDirection.Right:
				CurUi.transform.SetParent(SliderLeft.transform, false);
				exit.BtnBottomShowHide(true);
				break;
			default:
				CheckNewContents();
				exit.BtnBottomShowHide(false);

				break;
		}
	}

	void SlideMove()
	{
		if(bSlide)
		{
			Vector3 Dest = Vector3.zero;

			// Dest stays zero for Reset, so home is the local origin.
			if(SliderDirection == eDirection.Right)
			{
				Dest = SliderRight.transform.localPosition;
			}
			else if(SliderDirection == eDirection.Left)
			{
				Dest = SliderLeft.transform.localPosition;
			}				

			// Each frame covers a fraction deltaTime*SlideSpeed of the remaining gap (about 8/60
			// at 60 fps). The motion eases out and never exactly arrives, which is why the snap
			// below is needed.
			this.transform.localPosition = Vector3.Lerp(this.transform.localPosition, Dest, Time.deltaTime * SlideSpeed);

			float Dist = Vector3.Distance(transform.localPosition, Dest);
			// Within 2.25 units the panel snaps to Dest and stops sliding. On arriving home the
			// sub panel is detached and hidden.
			if(Dist <= 2.25f)
			{
				this.transform.localPosition = Dest;
				if(CurUi != null && SliderDirection == eDirection.Reset)
				{
					CurUi.transform.SetParent(UiManager.UIROOT, false);
					CurUi.Hide();
				}

				bSlide = false;
			}
		}
	}

	void SetPresent()
	{
		// A positive gap shows the remaining wait as text from DisplayPresent; zero or less hides
		// the label.
		long present = GameClient.SaveTimer.PresentTimeGap;
		if(present > 0.0f)
		{
			lblPresentRetry.gameObject.SetActive(true);
			lblPresentRetry.text = DisplayPresent.GetTimeText(present);
		}
		else
		{
			lblPresentRetry.gameObject.SetActive(false);
		}
	}
}
