/*
 * Reward popup that shows a "+amount" gold label and bursts eight physics-driven gold sprites from
 * the origin each time it is shown, each pushed by a random sideways and upward force.
 */
using UnityEngine;
using System.Collections.Generic;

public class UiPropAcquire : UiBase
{
    UILabel lblGold;
    [SerializeField]
    Transform GoldTemp;
    List<Transform> GoldEffects = new List<Transform>();


    public UiPropAcquire()
    {
        
    }

    protected override void Awake()
    {
        base.Awake();
        lblGold = GetCacheComp<UILabel>("TextGold");

        // The serialized GoldTemp is itself the first effect, and seven copies are made under its
        // parent, giving eight in all; the template needs a Rigidbody2D because Show uses one on
        // each.
        for(int i = 0; i < 8; i++)
        {
            Transform TransSprGold = (i == 0) ? GoldTemp : MonoBase.CopyTransform(GoldTemp, GoldTemp.parent);
            GoldEffects.Add(TransSprGold);
        }
    }

    public override void Show()
    {
        base.Show();
        for(int i = 0; i < GoldEffects.Count; i++)
        {
            // 0, 0으로 되돌린다.
            GoldEffects[i].transform.position = Vector3.zero;
            // Clearing the velocity as well stops motion left over from an earlier showing from
            // adding to the new force.
            GoldEffects[i].GetComponent<Rigidbody2D>().velocity = Vector2.zero;

            // 좌, 우의 힘을 랜덤하게 한다.
            float rX = Random.Range(-50.0f, 50.0f);

            // 위로 튀어오르는 속도로 산을 구한다.
            float rY = Random.Range(100.0f, 200.0f);

            // 그 힘을 Force로 가한다.
            GoldEffects[i].GetComponent<Rigidbody2D>().AddForce(new Vector2(rX, rY));
        }
    }

    protected override void FinderComponent()
    {
        base.FinderComponent();
        AddCacheComp("TextGold");
    }

    public override void OnButtonClicked(GameObject go)
    {
        base.OnButtonClicked(go);
        if(go.name == "Blind")
        {
            Hide();
        }
    }

    public void SetGold(long Ingold)
    {
        // Puts "+" before the number formatted by GameHelper.Local.LongToAsNumber.
        lblGold.text = "+" + GameHelper.Local.LongToAsNumber(Ingold);
    }
}
