using System.Collections.Generic;

using UnityEngine;
using GameTools;
using GameTools.UnitAnimEditor;

// 2016-07-06 -> UnitActor -> UnitAnimation
//유닛 오브젝트는 UnitObject 가 제일 좋다.
//cUnitAnimation -> Player 또는 Monster 의 기반 Class
public abstract class cUnitAnimation : cActorBase
{
	// 에니메이션 홀더
	protected CAnimationController AnimController = null;

	// 에니메이션 정보
	protected float AnimFrame = 0.0f;
	protected float AnimFPS = 0;

    protected int RenderIndex = 0;
    protected int SkinIndex = 0;

    protected static cObjectAnimAssets AnimObject
    {
        get;
        private set;
    }

    // 에니메이션 분별
    public UnitAnim AnimAsset
    {
        get;
        protected set; 
    }

	// 에니메이션 속도 호출 별도의 계산 지점 획득
	public float AnimationSpeed
	{
		get { return AnimFPS; }
		protected set { AnimFPS = 10f * value; }
	}

	protected override void Awake()
	{
		base.Awake();
        
        // 유니티 계산식 자체는 다음과 같이 사용한다.
        // 내부적으로 SetFPS(AnimationFPS) 해서 초당 10을 표현한다.
        // 여기에 값을 넘겨줄 때 1이 들어가면 1 * 10 해서 10

        // 에니메이션 초기화
        AnimController = new CAnimationController(this);
	}

	protected override void Update()
	{
		base.Update();
        
    }

	public override void SetInfo(int Index)
	{
		base.SetInfo(Index);

		SetAnimAsset();
	}

    public void SetAnimAsset()
	{
		// 에니메이션 에셋을 갱신할 때 우선 기반 값들을 설정해 놓는다.

		// Player 일 때 PlayerController List 에 그 ActorIndex 에 맞는 번호의
		// 에니메이션 에셋을 받아오는 방식

		// 중앙화 시스템이 필요 받아옵니다 (PlayerActor와 PlayerAnimControler의 감싸는 매니져 파일을 위해서)
		// 비주얼적인 부분은 플레이어 액터 배열보단 고차원적인 단계에서 한번에 설정하는 것이 더 편하다.
		// 리스트<ObjectPlayer> 단계에서는 외부 에셋 파일에 대해서 불필요한 종속성이 발생
		// 이를 해결하는 단계에서는 0 board에서 값을 한번에 설정하는 방식을 택한다.
		// 2016 - 07 - 07
		// 자동으로 갱신하는 방식으로 체크

        if(AnimObject == null)
        {
            GameObject TempObject = GameObject.Find("AnimAssets");

            AnimObject = TempObject ? TempObject.GetComponent<cObjectAnimAssets>() : null;
            //2016-07-07 에니메이션이 이 단계까지 왔는데 null 값인 경우(240Line) -> Board 는 그냥 방탈출 형식의 Scene 만존재한다.
            if (AnimObject == null)
            {
                AnimObject = ObjectManager.LoadGameObject("AnimAssets").GetComponent<cObjectAnimAssets>();
                if (AnimObject == null)
                {
                    GameConsole.CLog.Log("Not Found AnimObject");
                    return;
                }
            }
        }

		// 오브젝트에서 다루는 Index 는 Non Skin 을 찾기 위함
		AnimAsset = AnimObject.GetAnimAssets(Index);
        if (AnimAsset == null)
        {
            //낙하 후 부활을 할 때 해당 구문에서 null값이 들어온다. Level_SpawnPlayer부분 확인
            //몬스터의 경우엔 Monster Define DataTable에 저장
            //합칠 필요 없이 필요한 정보만 저장
            //cStageStart의 LoadAndSpawnMonster에서 몬스터 생성 시점에 
            //생성 이전 값을 몬스터 데이터 테이블에서 읽음
            //서로 다른 데이터를 같은 배열에 넣고, Prefab에 Stage에 맞는 이미지 에셋을 찾아서 세팅
            //직업이 모드별로 되지 않는다.(스테이지에 플레이어 오브젝트를 따로 두어야 함)
            //스테이지의 경우 오브젝트들이 다 데이터(EscapeBoard는 0번만 있기도 함)
            //보드에 따라서(아즈텍/이집트/인디아나/런어웨이)
            //오브젝트 기본 데이터 자체를 보드별로 가지고 있어야 함

            TrySettingAnimAsset();
        }

		// Monster 일 때는 Monster Define DataTable 에 저장한 것으로 해결한다.
		// 합칠 필요가 없이 필요한 정보만 저장


		// cStageStart 의 LoadAndSpawnMonster 에서 몬스터를 생성하는 시점에 생성 이전의 값을 
		// 몬스터 데이터 테이블에서 읽는다 => 즉 서로 다른 데이터를 같은 배열에 넣고, PreFab 의 
		// Stage 에 맞는 이미지 에셋을 찾아 세팅한다.

		// 그러므로 직업이 모드별로 되지 않는다. EscapeBoard는 0번만 있기도 함.
        // 어떤 보드에 있든 자기 자신을 모드별 가지고 있음.
        // 아즈텍,이집트,인디아나,런어웨이 각 모드의 Actor 초기 설정 
        // 기본 데이터 자체를 보드별로 가지고 있어야 한다.

        if (AnimAsset == null)
        {
            GameConsole.CLog.Log("AnimAsset nullptr:" + Index.ToString());
        }
    }

    public virtual void TrySettingAnimAsset()
    {
    }

	// 에니메이션 초기화
    public void InitializeAnimation()
	{
		// 에니메이션 에셋 값이 올바른가?
		if (AnimAsset != null)
		{
            // 이제 AnimAsset 에서 바디 인덱스가 갱신
            CAnimationInfo DataInfo = AnimAsset.GetAnimationInfo(SkinIndex);
            
			// First Data 설정
			if (DataInfo == null)
            {
                SkinIndex = TableManager.CosTumeTable.GetDefaultIndex(ActorIndex);

                DataInfo = AnimAsset.GetAnimationInfo(SkinIndex);

                if (DataInfo != null)
                    SetDirection(DataInfo.Dir); // 2016-07-08 게임오브젝트로부터 방향가져옴.
			}
            
			if (DataInfo != null)
			{
                RenderIndex = 0;
                
				AnimFrame = 0.0f;
				AnimFPS = DataInfo.AnimFPS;
				
				if (AnimController == null)
				{
					AnimController = new CAnimationController(this);
				}
				AnimController.AnimationReset(DataInfo);
            }
            
        }
        else
        {
            GameConsole.CLog.Log("AnimAsset Nullptr");
        }
    }

	// 에니메이션 갱신
	public void UpdateAnimation(eUnitAnimation eID)
	{
		// 에니메이션 콘트롤러가 유효하지 않을 때 (Core Null) => 구현하지 않음 에니메이션 없음
		if (AnimController == null)
			return;

		// 요청 재생 에니메이션 ID 중복체크
		if (AnimController.AnimationID == eID)
			return;

		// 갱신
		AnimController.UpdateAnimation(eID);

		// 파라메터 초기화
		RenderIndex = 0;
		AnimFrame = 0.0f;

        // 초기화 후 UnitAnimationController.Update 가 상속된 곳에서 Player에서 처리해준다.
	}

    // 갱신 시점
	public void UpdateRender()
	{
		// 유효성 확인
		if (AnimController == null)
			return;

        // 0~FrameEnd 까지 돌리면서 AnimFrame 이랑 RenderIndex 계속 계산함.
		// 검증
        if(RenderIndex >= AnimController.FrameEnd)
        {
			RenderIndex = 0;
		}

		AnimController.FrameSet(RenderIndex);
        

		// 기존 애니메이션 초당 일정의 변화율로 인해서 보름달로 끝나지가 않는다.
		// (초당 10 해준다.) 또는 (프레임당 10 해주느냐) => 2016-07-07 프레임 기반 애니메이션으로 사용
		AnimFrame += AnimationSpeed * Time.deltaTime;
		RenderIndex += (int)AnimFrame;
		// 정확히는 0일때 렌더인덱스가 0이며 AnimFrame 은 제숫값 처럼 존재하여 여기까지 도달할 수 없다.
		// 정하기 나름이니까
		// 0.25 되면 +1 1.25 되면 +1 2.25 되면 +2 2. 75 되면 +2여서 정수 넘을때 하니까 
		// 스프라이트 보여주는게 끊길 수밖에 없다. 
		// 한 프레임 1되면 0 으로 초기 화 시켜서 내부에서 0-> 0.25 에서 1.25까지 1이 나와도
		// 전혀 적용할 필요가 없다.
		if (AnimFrame >= 1f)
		{
			AnimFrame = 0f;
		}
     }
}
