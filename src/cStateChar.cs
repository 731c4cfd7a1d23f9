/*
 * Two queued character actions run by cStateQueue. One keeps the owner jumping while it is on the
 * ground; the other fires the owner's projectile on a repeating timer taken from the projectile
 * table.
 */
using UnityEngine;

using GameTBL;

public class cActionJumper : cStateChar {
	public cActionJumper()
    {
    }

    public override void BeginState()
    {
        base.BeginState();
    }

    public override void EndState()
    {
        base.EndState();
    }

    public override void Update(float DeltaTime)
    {
        base.Update(DeltaTime);
        cUnitBase Owner = GetOwner<cUnitBase>();
        // Checked every frame, so the unit jumps again each time it lands for as long as this
        // state stays queued.
        if (Owner && Owner.bGrounded)
        {
            Owner.UpdateStatus(eUnitStatus.Jump);
        }
    }

}

public class cActionLaunch : cStateChar {
    float ShootDelayTemplate;
    float ShootDelay;

    public cActionLaunch()
    {
    }
    public override void BeginState()
    {
        base.BeginState();
        cUnitBase Owner = GetOwner<cUnitBase>();
        cProjectileData projData =
            TableManager.ProjectileTable.FindData(Owner.ActorIndex);
        if (projData != null) {
            // When the table has no entry, the previous delay is reused; the delay starts at 0,
            // which disables shooting.
            ShootDelayTemplate = projData.SpawnFrame;
        }
        ShootDelay = ShootDelayTemplate;
    }
    public override void EndState() {
        base.EndState();
    }
    public override void Update(float DeltaTime) {
        base.Update(DeltaTime);
        if (ShootDelay > 0f) {
            ShootDelay -= DeltaTime;
            // Fires once the countdown passes zero and then reloads it, so a SpawnFrame of 0.5
            // shoots about every half second of DeltaTime.
            if (ShootDelay < 0f) {
                cUnitBase Owner = GetOwner<cUnitBase>();
                ObjectManager.SpawnProjectileByUnit(Owner);
                ShootDelay = ShootDelayTemplate;
            }
        }
    }
}
