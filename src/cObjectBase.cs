/*
 * Base for pooled scene objects. Awake caches gameObject and transform in fields, and pool start
 * and end switch the object active or inactive. Helpers fill lists with child components, clone a
 * child template up to a list's capacity, attach or remove components, destroy lists of components
 * and copy objects under the same parent. An override of Awake must call base.Awake, or the cached
 * fields stay null and every helper that uses them fails.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public abstract class cObjectBase : MonoBase
{	
	// 자주 쓰는 cache
	[HideInInspector]
	public GameObject gameObject;
	[HideInInspector]
	public Transform transform;

	// Active = False
	[HideInInspector]
	public bool bObjectPool;

    public bool IsObjectPool
    {
        get
        { return bObjectPool; }
    }
	#region Unity Intrinsic Function
	/// <summary>
	/// These fields hide the inherited gameObject and transform, so members of this class and its
	/// subclasses read the cached copies.
	/// </summary>
	protected virtual void Awake()
	{
		// 미리 갖고 있는 값 확인
		// GameObject와 Transform에 만드는 불필요한 연산을 감소시킬 수 있다.
		gameObject = base.gameObject;
		transform = base.transform;
	}

	// 추가 데이터 초기화
	protected virtual void Start() { }

	// 종료시 초기화
	protected virtual void OnDestroy()
	{
		StopAllCoroutines();
	}
	#endregion

	public virtual void Reset()
	{

	}

	#region ObjectPool Function
	public virtual void StartObjectPool()
	{
		// 액티브 활성화
		gameObject.SetActive(true);
	}

	public virtual void EndObjectPool()
	{
		// 액티브 비활성화
		gameObject.SetActive(false);
	}
	#endregion


    public virtual void ResetScale()
    {
        transform.localScale = Vector3.one;
    }


    // 기본 크기는 1f
    public virtual void SetScale(float ScaleOne)
    {
        transform.localScale = Vector3.one * ScaleOne;
    }

	#region Find Component Function
	/// <summary>
	/// Clones the first child component found until the list reaches its Capacity. The loop starts
	/// at the found count plus the list's count. For example, with Capacity 10, three found and an
	/// empty list, i runs from 3 to 9 and adds seven clones. The clones are instantiated with no
	/// parent. Nothing is added when no children are found or Capacity is not above the found
	/// count.
	/// </summary>
	public void MakeComponent<T>(List<T> OuterList) where T : cObjectBase
    {
		// A list made here is local only, because the parameter is not passed by ref. With
		// Capacity 0, nothing is added, and the caller's variable stays null.
		if (OuterList == null)
			OuterList = new List<T>();

        T[] Finders = this.gameObject.GetComponentsInChildren<T>();
        if(OuterList.Capacity > Finders.Length)
        {
            if(Finders.Length > 0)
            for(int i = Finders.Length + OuterList.Count; i< OuterList.Capacity; ++i)
            {
                T NewComponent = Instantiate<T>(Finders[0]);
                NewComponent.name = Finders[0].name;
                OuterList.Add(NewComponent);
            }
        }
        
    }

	public void MakeComponentCopyObject<T>(List<T> OuterList) where T : cObjectBase
	{
		if (OuterList == null)
			OuterList = new List<T>();

		T[] Finders = this.gameObject.GetComponentsInChildren<T>();
		if (OuterList.Capacity > Finders.Length)
		{
			if (Finders.Length > 0)
				for (int i = Finders.Length + OuterList.Count; i < OuterList.Capacity; ++i)
				{
					// Uses the same count rule as MakeComponent, but each copy comes from
					// ObjectManager.CopyObject, and a result that is not a T is added as null.
					T NewComponent = ObjectManager.CopyObject(Finders[0]) as T;				
                    OuterList.Add(NewComponent);
				}
		}

	}

	/// <summary>
	/// Replaces the list's contents with every T on this object and its children.
	/// GetComponentsInChildren without true leaves out inactive objects.
	/// </summary>
	public void FindComponent<T>(List<T> OuterList)  where T : cObjectBase
    {
		if (OuterList == null)
			OuterList = new List<T>();

		OuterList.Clear();

        //GetComponentsInChildren => 최신의 List 이니까 무조건 Clear() 하고 쓰자.
        T[] Finder = this.gameObject.GetComponentsInChildren<T>();
        //GetComponentsInChildren => GetComponent의 재귀 검색이다.
        //->자기자신도 관리하고 있는 리스트에 추가하고 GetComponent콜 같이 불리는 녀석들을 추가한다.
        if (Finder != null && Finder.Length > 0)
        {
            OuterList.AddRange(Finder);
        }
    }

	public void FindComponentByName<T>(List<T> Outer, string FindName) where T : UnityEngine.Object
	{
		Outer.Clear();

		// 찾는다.
		T[] Founder = gameObject.GetComponentsInChildren<T>(true);
		if (Founder != null && Founder.Length > 0)
		{
			// 검색하고 넣어준다.
			for (int i = 0; i < Founder.Length; ++i)
			{
				// Inactive children are included, and names match by substring, so "Box" also
				// matches "BoxLid".
				if (Founder[i].name.Contains(FindName))
				{
					Outer.Add(Founder[i]);
				}
			}
		}
	}
	#endregion

	#region Add And Remove Component Function
	/// <summary>
	/// When enabled, it reuses the existing T or adds one, then applies the angle, speed and
	/// maximum. When disabled, it destroys the T on this object.
	/// </summary>
	public void AddBoundsComponent<T>(bool bEnable, eAngle _angle = eAngle.X, float _fSpd = 1.0f, float _fMax = 1.0f)
		where T : cFuncBounds
	{
		if (bEnable)
		{
			T NewFunc = gameObject.GetComponent<T>();
			if (NewFunc == null)
			{
				NewFunc = gameObject.AddComponent<T>();
			}

			// 실제 값 부여
			NewFunc.SetAngle(_angle);
			NewFunc.SetSpeed(_fSpd);
			NewFunc.SetMax(_fMax);
		}
		else
		{
			// 만들었을 때 파괴
			DestroyObject(gameObject.GetComponent<T>());
		}
	}

	public T AddComponent<T>(bool bEnable)
		where T : Component
	{
		// 새롭게 갱신
		T NewFunc = this.gameObject.GetComponent<T>();

		// Returns the existing or new component. When disabling, it returns the component just
		// passed to DestroyObject, or null when there was none.
		if (bEnable && NewFunc == null)
			NewFunc = gameObject.AddComponent<T>();

		if (!bEnable && NewFunc != null)
			DestroyObject(NewFunc);

		return NewFunc;
	}

	public static void DestroyContainer<T>(List<T> Container, int Offset = 0)
		where T : Component
	{
		// Destroys the GameObjects of the first Count - Offset entries and removes those entries,
		// keeping the last Offset. For example, with five items and Offset 2, items 0 to 2 go and
		// items 3 and 4 move to positions 0 and 1. Mathf.Max keeps the removal count at 0 when
		// Offset is larger than Count.
		for (int i = 0; i < Container.Count - Offset; ++i)
		{
			if (Container[i] != null)
				Destroy(Container[i].gameObject);
		}

		Container.RemoveRange(0, Mathf.Max(Container.Count - Offset, 0));
	}
	#endregion

	// 오브젝트 풀링 생성 또는 혹시 모를 생성 복사
	public static T CopyObject<T>(T Temp)
		where T : Component
	{
		if (Temp != null)
		{
			T NewObject = UnityEngine.Object.Instantiate<T>(Temp);

			// 내부의 Transform 값을 갖고 있는 다른 클래스의 오브젝트의 Transform 값을 복사한다.
			NewObject.transform.SetParent(Temp.transform.parent, false);
            // The copy keeps the template's parent (with worldPositionStays false), its name
            // without Unity's "(Clone)" suffix, and its layer. A null template returns null.
            NewObject.name = Temp.name;
			NewObject.gameObject.layer = Temp.gameObject.layer;

			return NewObject;
		}

		return null;
	}

	public static Transform CopyTransform(Transform Temp)
	{
		return CopyObject<Transform>(Temp);
	}
}
