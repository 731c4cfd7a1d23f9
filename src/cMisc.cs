/*
 * Map decoration or hazard actor loaded from binary map data. SetInfo applies the sprite,
 * transform, motion flags and type, and records the loaded position as the centre of motion. Each
 * Update can spin it about z and bounce it up-down and/or left-right around that centre, with one
 * DirType shared by both axes. HeroCollision applies the type's effect: DoHitTrap for Trap and
 * DirAddForce(0, 3.5f) for Force.
 */
using UnityEngine;

public class cMisc : cActorBase
{
    public eMiscType MiscType;

    // 회전
    public bool bRot = false;

    // 공전
    public bool bRevolve = false;

    // 상하로 움직임
    public bool bMovementUpDown = false;

    // 좌우로 움직임
    public bool bMovementLeftRight = false;

    // 속도
    public float MovementSpeed = 20.0f;

    // 최대 최소 움직일 범위
    public Vector3 MovementMax = Vector3.one * 0.3f;

    // 움직임 할때 기존 포지션
    private Vector3 SavePosition = Vector3.zero;

    protected override void Awake()
    {
        base.Awake();

        // Saves the scene position first. SetInfo replaces it with the loaded position.
        SavePosition = transform.localPosition;
    }

    protected override void Start()
    {
        base.Start();

        InitMiscType();
    }

    protected override void Update()
    {
        base.Update();

        if (bRot)
        {
            Vector3 NewRot = Vector3.zero;
            // Rotate takes degrees, so the default speed of 20 spins at 20° per second.
            NewRot.z += Time.deltaTime * MovementSpeed;
            transform.Rotate(NewRot);
        }

        if (bMovementUpDown)
        {
            Vector3 NewPos = transform.localPosition;
            NewPos.y += MovementSpeed * DirType * Time.deltaTime;

            // The limit test uses the current position, while the step computed above is still
            // applied this frame. The direction flips once the object is at or past SavePosition ±
            // MovementMax.
            if (transform.localPosition.y >= SavePosition.y + MovementMax.y)
            {
                DirType = -1;
            }
            else if (transform.localPosition.y <= SavePosition.y - MovementMax.y)
            {
                DirType = 1;
            }

            transform.localPosition = NewPos;
        }

        // This shares DirType with the vertical motion, so enabling both moves the object
        // diagonally and both axes reverse together.
        if (bMovementLeftRight)
        {
            Vector3 NewPos = transform.localPosition;
            NewPos.x += MovementSpeed * DirType * Time.deltaTime;

            if (transform.localPosition.x >= SavePosition.x + MovementMax.x)
            {
                DirType = -1;
            }
            else if (transform.localPosition.x <= SavePosition.x - MovementMax.x)
            {
                DirType = 1;
            }

            transform.localPosition = NewPos;
        }
    }

    public void SetInfo(FMiscBinaryInfo BinaryInfo)
    {
        MiscType = (eMiscType)BinaryInfo.TypeID;

        // Loaded objects start moving in the negative direction.
        DirType = -1;

        BaseRenderer.flipX = BinaryInfo.bFlipX;
        BaseRenderer.flipY = BinaryInfo.bFlipY;

        SetSpriteRender(MapSetHelper.FindSprite(BinaryInfo.SpriteName), 0);
        SetOrderinLayer(BinaryInfo.iOrderinLayer);

        // Runs after the sprite is set, so the collider matches the new sprite's size.
        GameHelper.Local.SetBoxSizeBySpriteRender(BaseRenderer, BaseCollider);

        transform.localPosition = BinaryInfo.Pos;
        transform.localEulerAngles = BinaryInfo.Rot;
        transform.localScale = BinaryInfo.Scale;
        // Resets the motion centre to the loaded Pos, since Awake captured the position before
        // loading.
        SavePosition = BinaryInfo.Pos;

        bRot = BinaryInfo.bRot;
        bRevolve = BinaryInfo.bRevolve;
        bMovementUpDown = BinaryInfo.bMovementUpDown;
        bMovementLeftRight = BinaryInfo.bMovementLeftRight;
        MovementSpeed = BinaryInfo.MovementSpeed;

        // Also runs in Start, so the type setup runs again after loading.
        InitMiscType();
    }

    void InitMiscType()
    {
        switch (MiscType)
        {
            case eMiscType.Trap:
                break;
        }
    }

    public virtual void HeroCollision(cUnitHero CollisionHero)    // 영웅과 충돌
    {
        switch (MiscType)
        {
            case eMiscType.Trap:
                CollisionHero.DoHitTrap();
                break;
            case eMiscType.Force:
                CollisionHero.DirAddForce(0, 3.5f);
                break;
        }

    }

}
