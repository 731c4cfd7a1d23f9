/*
 * Keeps a UI token over the runner. Each frame, Update maps GameManager's RunnerPos through the
 * NGUI helper into this object's position. Show and Hide toggle the GameObject directly.
 */
using UnityEngine;

public class UiBasetoken : UiBase
{
    //////////////////////////////////////////////////////////////////////////
    // 초기화에 사용
    protected override void Awake()
    {
        base.Awake();
    }

    // Token은 항상 러너의 위치를 쫒아가야한다.
    protected virtual void Update()
    {
        transform.position = GameHelper.LocalNGUI.GetPositionToWorld(noMonoSingleton<GameManager>.Instance.RunnerPos);
    }
    // Virtual UI를 제어할때 사용됨
    public override void Show()
    {
        this.bShow = true;
        this.gameObject.SetActive(this.bShow);
    }
    public override void Hide()
    {
        this.bShow = false;
        this.gameObject.SetActive(this.bShow);
    }
}
