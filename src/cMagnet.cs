/*
 * Pickup magnet that follows an attached actor every frame and calls MagnetCollision on any
 * prop-tagged collider that enters its circle.
 */
using UnityEngine;

public class cMagnet : MonoBase
{
    private CircleCollider2D MagnetCollider;

    private cActorBase TargetActor;

    private void Awake()
    {
        MagnetCollider = GetComponent<CircleCollider2D>();
    }

    void Update()
    {
        if (TargetActor)
        {
            transform.position = TargetActor.transform.position;
        }
    }

    private void OnTriggerEnter2D(Collider2D Coll)
    {
        if (Coll.CompareTag(GameDefine.GameTagByName.PROP))
        {
            Coll.GetComponent<cProps>().MagnetCollision();
        }
    }

    public void AttachTarget(cActorBase InOwner)
    {
        TargetActor = InOwner;

        if (MagnetCollider != null)
        {
            float Ratio = TargetActor.transform.localScale.y / TargetActor.transform.localScale.x;
            // The radius is multiplied by the actor's height-to-width ratio, clamped to 1–1.25:
            // scale (1, 1.5) gives ×1.25. Repeated calls compound on the current radius.
            MagnetCollider.radius *= Mathf.Clamp(Ratio, 1, 1.25f);
        }
    }
}
