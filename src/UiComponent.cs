using UnityEngine;


// Ui컴포넌트는 UiBase를 상속받는 클래스가 아니다 엄연히 다른게이지만 그렇다고 동작포맷이 다는 것은 아니다.
// 비슷하지만 둘다 엔진에 설치 되어야 하며 구동이 되어야한다...
public abstract class UiComponent : MonoBase
{
    //////////////////////////////////////////////////////////////////////////
    // Class
    protected UiComponent()
        : base()
    {

    }

    //////////////////////////////////////////////////////////////////////////
    // Virtual MonoFuction --------------------------------------------------
    protected virtual void Awake()
    {
    }

    protected virtual void Start()
    {
    }
}
