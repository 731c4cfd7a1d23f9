/*
 * Finish line. Start shrinks the collider to a thin, tall strip and spawns GoalFX at y = -2.
 * Touching the hero disables the collider so it fires once, switches the level to BClear and
 * reports the goal.
 */
using UnityEngine;

public class cGoal : cMisc
{
    protected override void Start()
    {
        base.Start();

        BoxCollider2D Coll = BaseCollider as BoxCollider2D;
        Coll.size = new Vector2(0.25f, 10.0f);

        Vector3 pos = transform.position;
        pos.y = -2;
        ObjectManager.SpawnParticle("GoalFX", pos);
    }

    protected override void Update()
    {
    }

    public override void HeroCollision(cUnitHero CollisionHero)    // 영웅과 충돌
    {
        // 충돌 
        BaseCollider.enabled = false;
        noMonoSingleton<LevelManager>.Instance.ChangeState("BClear", 0f);

        // 러너 골 들어왔을때
        noMonoSingleton<GameManager>.Instance.RunnerGoal();
    }
}
