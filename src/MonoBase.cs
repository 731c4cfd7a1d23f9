using System.Collections.Generic;
using UnityEngine;

public class MonoBase : MonoBehaviour
{
	public const string CodeName = "None";


	#region "Component Function"
/// <summary>
/// 원하는 컴포넌트를 참조값을 반환한다.
/// </summary>
   	public T SetOnceComponent<T>(GameObject go = null) where T : Component
    {
        if (!go)
            go = this.gameObject;

        return StaticSetOnceComponent<T>(go);
    }

/// <summary>
/// 인수로 GameObject를 보낼 수 있는 스태틱 기반 내부 함수
/// </summary>
	public static T StaticSetOnceComponent<T>(GameObject go = null) where T : Component
	{
		T  Template = null;

		if (go)
		{
			Template = go.GetComponent<T>();

			if (Template == null)
				Template = go.AddComponent<T>();
		}

		return Template;
	}


/// <summary>
/// 원하는 이름의 컴포넌트를 반환한다.
/// </summary>
	public T FindOnce<T>(string Name) where T : Component
	{
		T[] Templates = this.gameObject.GetComponentsInChildren<T>();

		for (int i = 0; i < Templates.Length; ++i)
		{
			if (Templates[i].name.CompareTo(Name) == 0)
				return Templates[i];
		}

		return null;
	}


/// <summary>
/// 프리팹을 로드해서 원하는 리스트에 저장한다.
/// </summary>
	public static void PreLoadComponent<T>(List<T> OuterList, T Template) where T : cObjectBase
	{
		// 처음 생성시 null일 수도 있으니 다시 초기화
		if (OuterList == null)
			OuterList = new List<T>();

		if (OuterList.Capacity > 0)
		{
			if (Template)
			{
				GameObject gObject = new GameObject(Template.name);

				for (int i = OuterList.Count; i < OuterList.Capacity; ++i)
				{
					
					T ResourceObj = Instantiate(Template);			// Inst
					ResourceObj.name = Template.name + i;				// Obj Name Assign


					// 부모설정
					ResourceObj.transform.parent = gObject.transform;	// Parent transform

					// 생성즉시 가려진다
					ResourceObj.gameObject.SetActive(false);			// Enable off


					OuterList.Add(ResourceObj);							// List Save
				}
			}
		}
	}
	#endregion


	#region "transform Function"
	/// <summary>
	/// 프리팹을 복사하고 인수로 전달된 트랜스폼에 parent를 설정한다
	/// </summary>
	public static Transform CopyTransform(GameObject go, Transform Parent = null)
	{
		if (go)
			return CopyTransform(go.transform, Parent);

		return null;
	}

	   /// <summary>
	   /// 트랜스폼을 복사하고 인수로 보낸 트랜스폼에 parent를 설정한다
	   /// </summary>
	   public static Transform CopyTransform(Transform Template, Transform Parent = null)
	{
		if (Template)
		{
			Transform copy =  Instantiate(Template);
			copy.name = Template.name;

			if (Parent)
			{
				copy.parent		= Parent;
				copy.localScale = Template.localScale;
			}
			else
			{
				copy.parent		= Template.parent;
				copy.localScale = Template.localScale;
			}

			return copy;
		}

		return null;
	}
	#endregion




}
