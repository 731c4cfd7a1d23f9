using UnityEngine;

public abstract class cActorBase : cObjectBase
{
    [SerializeField]
    public int Index;         
    // 자식은 변경 번호를 통하여 바뀌고 부모가 그 번호로 들어감
    // 플레이어는 플레이어 캐릭터가 Index값 몬스터는 에너미 별로 존재

    // 랜더 인스턴스 변수
    public SpriteRenderer		BaseRenderer = null;

    // 충돌 인스턴스 변수
    public Collider2D           BaseCollider = null;

    // 물리 인스턴스 변수
    public Rigidbody2D          Physics = null;

    // 알파 값
    bool bAlpha;

    // 액터에 Index 는 공개
    public int ActorIndex
    {
        get { return Index; }
        protected set { Index = value; }
    }

	public Vector3 DirNormal
	{
		get; private set;
	}

    public int DirType
    {
        get; protected set;
    }

    protected Vector2 RenderSize = Vector2.zero;
    protected Vector3 RenderCenter = Vector3.zero;

    protected Vector3 DefaultScale = Vector3.one;

    public Vector2 CalcRenderSize()
    {
        float Width = BaseRenderer.sprite.bounds.size.x * transform.localScale.x;
        float Height = BaseRenderer.sprite.bounds.size.y * transform.localScale.y;

        return new Vector2(Width, Height);
    }

	public virtual Vector2 GetBoxSize()
	{
		return Vector2.one * 0.25f;
	}

	// 기본 초기화
	#region Unity Intrinsic Function
	protected override void Awake()
	{
		base.Awake();

		// 스프라이트 랜더러를 얻어온다.
		if(!BaseRenderer)
			BaseRenderer = gameObject.GetComponent<SpriteRenderer>();
        // 에니메이션 초기화했거나 스프라이트 펀더러로 찾질 못하면 차일드에서 검색

        // 리지드바디 2D 물리 엔진
        if(!Physics)
            Physics = gameObject.GetComponent<Rigidbody2D>();

        //현재 오브젝트 차일드 까지 뒤져서 구하는 방식으로 수정
        if(!BaseRenderer)
        {
            SpriteRenderer[] cc = gameObject.GetComponentsInChildren<SpriteRenderer>(true);
            for (int i = 0; i < cc.Length; ++i)
            {
                if (cc[i].name == "SpriteRender")
                    BaseRenderer = cc[i];
            }
        }

        // 콜라이더 2D
        if (!BaseCollider)
            BaseCollider = gameObject.GetComponent<Collider2D>();


        DirType = (int)eDirection.Right;

		bDead = false;
	}

	protected override void Start()
	{
		base.Start();

		// 기본 데이터 저장
		DefaultScale = transform.localScale;

		if (bSpawn) SetSpriteAlpha(1f);
	}

	protected virtual void Update()
	{
		DirNormal = transform.right;

		if (!Spawn)
		{
			if (UpdateAlpha(Time.deltaTime * 0.25f))
			{
				Spawn = true;
			}
		}
	}
	#endregion

	// 사라지는(DeadBegin) => 사라졌음(ObjectBegin) 판단
	protected bool bDeadBegin = false;

	public virtual void DeadBegin()
	{
		// 자신이 사라지는 상황으로 전환
		bDeadBegin = true;

		// 충돌체 확인
		if (BaseCollider)
			BaseCollider.enabled = false;

		// 코루틴은 중지
		StopAllCoroutines();
	}

	public virtual void BeginDestroy()
	{
		// 참조하고 있는 만큼의 객체가 변경된 상황
		IsDead = true;
	}

    // Back to the scale the actor had at Start (SetScale does not change it).
    public override void ResetScale()
    {
		transform.localScale = DefaultScale;
		UpdateDirection((eDirection)DirType);
	}

	public override void SetScale(float ScaleOne)
	{
		transform.localScale = Vector3.one * ScaleOne;
	}

    public virtual Vector3 GetCenterPosition()
    {
		return transform.position + RenderCenter;      // 렌더 센터 Vector3 x 0.5, y 0.5     스크린에 보이는 중간 점
    }

    #region 사라지기 함수
    // 인스턴스가 죽는지 살았는지를 판단하는 기준 플래그
    bool bDead = false;

	public virtual bool IsDead
    {
        get { return bDead; } 
        // 내부적으로 멤버변수 bdead에 값저장하고 return bDeaed로 값을 뽑아낸다.
        // 콜 <클래스 이름> <프로퍼티 : 이름>
        //       .IsDead = (true or false)
        set
        {
            CancelInvoke("BeginDestroy");
            bDead = value;
			if (bDead)
            {
				StopAllCoroutines();
				ObjectManager.ReleaseInstance(this);
			}
        }
    }

	// 스폰 시점 플래그
	bool bSpawn;

	public bool Spawn
	{
		get { return bSpawn; }
		set
		{
			bSpawn = value;

			// 스폰 상황이 Off 인 경우 투명하게
			if (!bSpawn)
			{
				float SpawnAlpha = BaseRenderer.color.a < 1f ? BaseRenderer.color.a : 0.1f;
				SetSpriteAlpha(SpawnAlpha);
			}
			else
			{
				SetSpriteAlpha(1f);
			}
		}
	}

	public bool SpawnComplete
	{
		get
		{
			return Spawn && BaseRenderer && BaseRenderer.color.a >= 0.9f;
		}
	}

    #endregion

    #region 제거 시점 예약
    public virtual void SetInfo(int Index)
    {
		ActorIndex = Index;
    }
	#endregion

	#region Sprite Change And Move Function
	public virtual void SetSpriteRender(Sprite NewSprite, int iOrder = 0)
	{
		if(BaseRenderer != null)
		{
			BaseRenderer.sprite = NewSprite;

            if (NewSprite != null)
            {
                RenderSize = NewSprite.bounds.size;
                RenderCenter = RenderSize * 0.5f;
            }
        }


		// 2016-07-06 SpriteRenderer 내부의 Order 변수
		// iOrder > 0 유효성 판단
		if (iOrder > 0) SetOrderinLayer(iOrder);
	}

    public void SetSpriteRender(string Key, string SpriteName, int iOrder = 0)
	{
		Sprite NewSprite = ResourcesHelper.FindMultiSprite(Key, SpriteName);

		SetSpriteRender(NewSprite, iOrder);
	}

	// Renderer 의 Order 설정 전용
	public virtual void SetOrderinLayer(int iLayer)
	{
		// Renderer 의 값을 설정한다.
		if (BaseRenderer != null)
		{
			BaseRenderer.sortingOrder = iLayer;
		}
	}
	#endregion

	#region Color And Alpha Function
	public void SetSpriteColor(Color InColor)
	{
		if (BaseRenderer != null)
		{
			// 개별 설정
			Color NewColor = new Color(InColor.r, InColor.g, InColor.b, BaseRenderer.color.a);
			BaseRenderer.color = NewColor;
		}
	}

	public void SetSpriteAlpha(float InAlpha)
	{
		// 알파 설정
		if (BaseRenderer != null)
		{
			if (BaseRenderer.color.a != InAlpha)
			{
				Color NewColor = BaseRenderer.color;
				NewColor.a = InAlpha;
				BaseRenderer.color = NewColor;
			}
		}
	}

	public void ResetSpriteAlpha()
	{
		// 리셋 알파
		SetSpriteAlpha(1f);
	}

	// 알파 증가 || 감소
	public bool UpdateAlpha(float Alpha)
	{
		bool bCheck = false;

		if (BaseRenderer != null)
		{
			// 프레임의 값이 누적
			float NewAlpha = BaseRenderer.color.a + Alpha;

			// 조건 확인
			if (NewAlpha > 1f)
			{
				NewAlpha = 1f;
				bCheck = true;
			}

			// 갱신한다.
			SetSpriteAlpha(NewAlpha);
		}

		return bCheck;
	}
	#endregion

    // 방향 설정
	public void SetDirection(eDirection Dir)
    {
		DirType = (int)Dir;	// 저장하고 값이 갱신 되었음을 말한다.
		UpdateDirection(Dir);
    }

    public virtual void UpdateDirection(eDirection Dir)
    {        
		switch (Dir)
		{
		case eDirection.Top: transform.eulerAngles = new Vector3(0f, 0f, 90f); break; // Z 축 회전
		case eDirection.Right: transform.eulerAngles = new Vector3(0f, 0f, 0f); break; // Rotation
		case eDirection.Left: transform.eulerAngles = new Vector3(0f, 180f, 0f); break; // Rotation
		case eDirection.Down: transform.eulerAngles = new Vector3(0f, 0f, -90f); break; // Z 축 회전
		default: break;
		}
    }

    // 스폰 후 시간이 지나면 자동으로 사라짐
    public virtual void SetLifeSpawn(float Time)
    {
		CancelInvoke("BeginDestroy");
		Invoke("BeginDestroy", Time);
    }

	// 바라보는 방향에 따라 앞으로 이동하는 함수
	public virtual void DirAddForce(float Power = 2f, float Upper = 1f)
	{
        Physics.velocity = new Vector2(DirNormal.x * Power, Upper);
    }

    // 지정한 방향으로 레이져 쏘기 (

    // 설정할 때에 유의할 것 

    // Layer 를 이용
    // 설정한 Layer를 비교하여 충돌을 확인할 수 있음

    public virtual RaycastHit2D PhysicsLinecast(Vector2 start, Vector2 end, string layermaskName)
    {
        return Physics2D.Linecast(start,end, 1<<LayerMask.NameToLayer(layermaskName));
    }
}
