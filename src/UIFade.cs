/*
 * Animates a UI object's local position or scale over m_fPlayTime seconds. It can slide in from or
 * out to an offset, zoom between its scale and a multiple of it, or drop with bounces. Start reads
 * the public type and offsets and calls one setup method. That method records start and end values
 * in fields and snaps the object to its first pose. Update then recomputes the pose every frame
 * from the time elapsed since m_fTimer, and stays idle until a setup method has stored a non-zero
 * speed ratio.
 */
using UnityEngine;

class UIFade : MonoBehaviour
{
    /// <summary>
    /// Animation kinds stored in m_iType; Start and Update switch on these values, and NONE matches
    /// no case, so nothing moves.
    /// </summary>
    public const int NONE = 0;
    public const int LEFTIN = 1;
    public const int TOPIN = 2;
    public const int RIGHTIN = 3;
    public const int BOTTOMIN = 4;
    public const int LEFTOUT = 5;
    public const int TOPOUT = 6;
    public const int RIGHTOUT = 7;
    public const int BOTTOMOUT = 8;
    public const int ZOOMIN = 9;
    public const int ZOOMOUT = 10;
    public const int DROP = 11;

    const float MOVE_STEP = 40;
    const float SCALE_STEP = 60;
    /// <summary>
    /// Drop adds DROP_GRAVITY divided by the speed ratio to the fall speed on each precomputed
    /// step, and on a hard landing reverses that speed and scales it by DROP_REBOUND.
    /// </summary>
    const float DROP_GRAVITY = 0.25f;
    const float DROP_REBOUND = 0.25f;

    // public 이므로 사용하는 쪽에서 미리 정해진 값을 넣을 수 있다.
    public int m_iType;
    /// <summary>
    /// Slide distances: horizontal types use m_fw, while vertical types and DROP use m_fh; m_fz is
    /// the zoom factor that Start passes to the scale methods.
    /// </summary>
    public float m_fw;
    public float m_fh;
    public float m_fz = 1.6f;
    /// <summary>
    /// Length of every animation in seconds; Update clamps elapsed time to it, so the object rests
    /// at its end pose afterwards.
    /// </summary>
    public float m_fPlayTime = 1.0f;
    /// <summary>
    /// Time.time when Start ran; Update measures elapsed time from here, and no other method in
    /// this class resets it.
    /// </summary>
    public float m_fTimer;

    /// <summary>
    /// Current slide position; the axis that is not animated keeps the value that MoveIn or MoveOut
    /// gave it.
    /// </summary>
    float m_fPosX;
    float m_fPosY;
    float m_fStartX;
    float m_fStartY;
    float m_fEndX;
    float m_fEndY;

    /// <summary>
    /// Current, start and end scale factors read by the zoom branches of Update.
    /// </summary>
    float m_fPosZoomX;
    float m_fPosZoomY;
    float m_fStartZoomX;
    float m_fStartZoomY;
    float m_fEndZoomX;
    float m_fEndZoomY;

    float m_fGravity = DROP_GRAVITY;
    /// <summary>
    /// Precomputed drop heights, one per step, filled by Drop; m_iDropNumber counts the filled
    /// entries, and Update spreads them evenly over m_fPlayTime.
    /// </summary>
    float[] m_fDropY = new float[512];
    int m_iDropNumber;
    float m_fSpeedZoomX;
    float m_fSpeedZoomY;
    /// <summary>
    /// Zero until a setup method runs; Update returns at once while it is zero.
    /// </summary>
    float m_fSpeedRatio;
    // Use this for initialization
    public void Start()
    {
        // Stamp the start time so the elapsed time in Update counts from this frame.
        m_fTimer = Time.time;

        // Dispatch on the preset type; ZOOMIN calls ScaleIn and ZOOMOUT calls ScaleOut, and each
        // of those stores its own type value in m_iType.
        switch (m_iType)
        {
            case LEFTIN:
            case RIGHTIN:
                MoveIn(m_iType, m_fw);
                break;

            case TOPIN:
            case BOTTOMIN:
                MoveIn(m_iType, m_fh);
                break;

            case LEFTOUT:
            case RIGHTOUT:
                MoveOut(m_iType, m_fw);
                break;

            case TOPOUT:
            case BOTTOMOUT:
                MoveOut(m_iType, m_fh);
                break;

            case ZOOMIN:
                ScaleIn(m_fz);
                break;

            case ZOOMOUT:
                ScaleOut(m_fz);
                break;

            case DROP:
                Drop(m_fh);
                break;
        }
    }

    /// <summary>
    /// Only stores the type; Start reads it once, so it matters only if set before Start runs.
    /// </summary>
    public void SetType(int iType)
    {
        m_iType = iType;
    }

    /// <summary>
    /// Treats the current local position as the end and places the start fOffset away on the side
    /// named by iType, then snaps the object there. For example, LEFTIN with offset 300 at x=0
    /// starts at x=-300, and Update slides it back to 0. Types other than the four IN values leave
    /// the start fields as they were.
    /// </summary>
    public void MoveIn(int iType, float fOffset, float fSpeed = 1f)
    {
        m_iType = iType;
        m_fSpeedRatio = fSpeed;

        m_fEndX = gameObject.transform.localPosition.x;
        m_fEndY = gameObject.transform.localPosition.y;

        switch (m_iType)
        {
            case LEFTIN:
                m_fStartX = gameObject.transform.localPosition.x - fOffset;
                m_fStartY = gameObject.transform.localPosition.y;

                m_fPosX = m_fStartX;
                m_fPosY = m_fStartY;
                // The two-argument Vector3 sets local z to 0.
                gameObject.transform.localPosition = new Vector3(m_fPosX, m_fPosY);
                break;
            case TOPIN:
                m_fStartX = gameObject.transform.localPosition.x;
                m_fStartY = gameObject.transform.localPosition.y + fOffset;

                m_fPosX = m_fStartX;
                m_fPosY = m_fStartY;
                gameObject.transform.localPosition = new Vector3(m_fPosX, m_fPosY);
                break;
            case RIGHTIN:
                m_fStartX = gameObject.transform.localPosition.x + fOffset;
                m_fStartY = gameObject.transform.localPosition.y;

                m_fPosX = m_fStartX;
                m_fPosY = m_fStartY;
                gameObject.transform.localPosition = new Vector3(m_fPosX, m_fPosY);
                break;
            case BOTTOMIN:
                m_fStartX = gameObject.transform.localPosition.x;
                m_fStartY = gameObject.transform.localPosition.y - fOffset;

                m_fPosX = m_fStartX;
                m_fPosY = m_fStartY;
                gameObject.transform.localPosition = new Vector3(m_fPosX, m_fPosY);
                break;
        }
    }

    /// <summary>
    /// Mirror of MoveIn: the current position is the start and the end lies fOffset away, so the
    /// object slides out from where it stands.
    /// </summary>
    public void MoveOut(int iType, float fOffset, float fSpeed = 1f)
    {
        m_iType = iType;
        m_fSpeedRatio = fSpeed;

        m_fStartX = gameObject.transform.localPosition.x;
        m_fStartY = gameObject.transform.localPosition.y;

        switch (m_iType)
        {
            case LEFTOUT:
                m_fEndX = gameObject.transform.localPosition.x - fOffset;
                m_fEndY = gameObject.transform.localPosition.y;

                m_fPosX = m_fStartX;
                m_fPosY = m_fStartY;
                gameObject.transform.localPosition = new Vector3(m_fPosX, m_fPosY);
                break;
            case TOPOUT:
                m_fEndX = gameObject.transform.localPosition.x;
                m_fEndY = gameObject.transform.localPosition.y + fOffset;

                m_fPosX = m_fStartX;
                m_fPosY = m_fStartY;
                gameObject.transform.localPosition = new Vector3(m_fPosX, m_fPosY);
                break;
            case RIGHTOUT:
                m_fEndX = gameObject.transform.localPosition.x + fOffset;
                m_fEndY = gameObject.transform.localPosition.y;

                m_fPosX = m_fStartX;
                m_fPosY = m_fStartY;
                gameObject.transform.localPosition = new Vector3(m_fPosX, m_fPosY);
                break;
            case BOTTOMOUT:
                m_fEndX = gameObject.transform.localPosition.x;
                m_fEndY = gameObject.transform.localPosition.y - fOffset;

                m_fPosX = m_fStartX;
                m_fPosY = m_fStartY;
                gameObject.transform.localPosition = new Vector3(m_fPosX, m_fPosY);
                break;
        }
    }

    /// <summary>
    /// Sets up a shrink from fZoom times the current scale back to the current scale, and stores
    /// ZOOMOUT so Update runs that branch. The start position saved here is the anchor that Update
    /// offsets from while the scale changes.
    /// </summary>
    public void ScaleIn(float fZoom, float fSpeed = 1f)
    {
        m_iType = ZOOMOUT;
        m_fSpeedRatio = fSpeed;
        m_fStartX = gameObject.transform.localPosition.x;
        m_fStartY = gameObject.transform.localPosition.y;

        m_fEndZoomX = gameObject.transform.localScale.x;
        m_fEndZoomY = gameObject.transform.localScale.y;

        // With a scale of 1 and the default m_fz of 1.6, the start scale is 1.6 and the end scale
        // is 1.
        m_fStartZoomX = gameObject.transform.localScale.x * fZoom;
        m_fStartZoomY = gameObject.transform.localScale.y * fZoom;

        m_fSpeedZoomX = (m_fEndZoomX - m_fPosZoomX) / (SCALE_STEP * m_fSpeedRatio);
        m_fSpeedZoomY = (m_fEndZoomY - m_fPosZoomY) / (SCALE_STEP * m_fSpeedRatio);

        gameObject.transform.localScale = new Vector3(m_fPosZoomX, m_fPosZoomY);
    }

    /// <summary>
    /// Sets up growth from the current scale to fZoom times it and stores ZOOMIN for Update; for
    /// example, scale 1 with fZoom 1.6 goes from 1 to 1.6.
    /// </summary>
    public void ScaleOut(float fZoom, float fSpeed = 1f)
    {
        m_iType = ZOOMIN;
        m_fSpeedRatio = fSpeed;
        m_fStartX = gameObject.transform.localPosition.x;
        m_fStartY = gameObject.transform.localPosition.y;

        m_fStartZoomX = gameObject.transform.localScale.x;
        m_fStartZoomY = gameObject.transform.localScale.y;

        m_fEndZoomX = gameObject.transform.localScale.x * fZoom;
        m_fEndZoomY = gameObject.transform.localScale.y * fZoom;

        m_fSpeedZoomX = (m_fEndZoomX - m_fPosZoomX) / (SCALE_STEP * m_fSpeedRatio);
        m_fSpeedZoomY = (m_fEndZoomY - m_fPosZoomY) / (SCALE_STEP * m_fSpeedRatio);

        gameObject.transform.localScale = new Vector3(m_fPosZoomX, m_fPosZoomY);
    }

    /// <summary>
    /// Precomputes a bouncing fall from fOffset above the current y down to that y, storing one
    /// height per step in m_fDropY so Update can play the steps back by time.
    /// </summary>
    public void Drop(float fOffset, float fSpeed = 1f)
    {
        m_iType = DROP;
        m_fSpeedRatio = fSpeed;

        m_fEndY = gameObject.transform.localPosition.y;
        m_fPosY = gameObject.transform.localPosition.y + fOffset;
        m_fGravity = 0;

        m_iDropNumber = 0;
        // Each step raises the fall speed by gravity and moves down by it. With offset 10 and
        // speed 1, the speed reaches 2.25 on the ninth step, after a total fall of 11.25. That
        // passes the floor, so the object bounces with speed -0.5625 and climbs back.
        while (true)
        {
            m_fGravity += DROP_GRAVITY / m_fSpeedRatio;
            m_fPosY -= m_fGravity;

            if (m_fPosY < m_fEndY)
            {
                // A landing faster than 1 unit per step bounces; a slower one records the floor as
                // the final entry and ends the table.
                if (m_fGravity > 1f)
                {
                    m_fGravity = (-m_fGravity) * DROP_REBOUND;
                }
                else
                {
                    m_fDropY[m_iDropNumber] = m_fEndY;
                    m_iDropNumber++;

                    break;
                }
            }

            // Clamp so no stored height lies below the floor.
            if (m_fPosY < m_fEndY)
                m_fPosY = m_fEndY;

            m_fDropY[m_iDropNumber] = m_fPosY;
            m_iDropNumber++;
            // 갯수가 넘치면 강제로 마무리. 코드 거의 고치고, 테스트 완료된 것을 아는데, 그래도 무한 루프를 막아야 할 것 같다.
            if ((m_iDropNumber) == m_fDropY.Length)
            {
                // The table is full, so the last entry is forced to the floor and playback still
                // ends there.
                m_fDropY[m_iDropNumber - 1] = m_fEndY;
                break;
            }
        }

        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, m_fPosY);
    }

    // Update is called once per frame
    void Update()
    {
        int iFrame;
        float fWidth;
        float fHeight;
        float fTX;
        float fTY;

        // No setup method has run yet, so there is nothing to animate.
        if (m_fSpeedRatio == 0.0f)
            return;

        switch (m_iType)
        {
            case LEFTIN:
            case LEFTOUT:
                // Ease-out curve: progress is sin(t / m_fPlayTime * 90°). At half the play time
                // the object has covered about 70.7% of the distance, e.g. x=70.7 on a slide from
                // 0 to 100, and it reaches the end exactly at m_fPlayTime.
                float fTimer = Time.time - m_fTimer;
                if (fTimer > m_fPlayTime)
                    fTimer = m_fPlayTime;
              
                m_fPosX = m_fStartX + Mathf.Sin((Mathf.Deg2Rad * ((fTimer / m_fPlayTime) * 90f))) * (m_fEndX - m_fStartX);
                gameObject.transform.localPosition = new Vector3(m_fPosX, m_fPosY);
                break;
            case TOPIN:
            case TOPOUT:
            fTimer = Time.time - m_fTimer;
            if (fTimer > m_fPlayTime)
                fTimer = m_fPlayTime;

            m_fPosY = m_fStartY + Mathf.Sin((Mathf.Deg2Rad * ((fTimer / m_fPlayTime) * 90f))) * (m_fEndY - m_fStartY);
            gameObject.transform.localPosition = new Vector3(m_fPosX, m_fPosY);
                break;
            case RIGHTIN:
            case RIGHTOUT:
            fTimer = Time.time - m_fTimer;
            if (fTimer > m_fPlayTime)
                fTimer = m_fPlayTime;

            m_fPosX = m_fStartX + Mathf.Sin((Mathf.Deg2Rad * ((fTimer / m_fPlayTime) * 90f))) * (m_fEndX - m_fStartX);
            gameObject.transform.localPosition = new Vector3(m_fPosX, m_fPosY);
                break;
            case BOTTOMIN:
            case BOTTOMOUT:
            fTimer = Time.time - m_fTimer;
            if (fTimer > m_fPlayTime)
                fTimer = m_fPlayTime;

            m_fPosY = m_fStartY + Mathf.Sin((Mathf.Deg2Rad * ((fTimer / m_fPlayTime) * 90f))) * (m_fEndY - m_fStartY);
            gameObject.transform.localPosition = new Vector3(m_fPosX, m_fPosY);
                break;
            case ZOOMIN:
            fTimer = Time.time - m_fTimer;
            if (fTimer > m_fPlayTime)
                fTimer = m_fPlayTime;

            m_fPosZoomX = m_fStartZoomX + Mathf.Sin((Mathf.Deg2Rad * ((fTimer / m_fPlayTime) * 90f))) * (m_fEndZoomX - m_fStartZoomX);
            m_fPosZoomY = m_fStartZoomY + Mathf.Sin((Mathf.Deg2Rad * ((fTimer / m_fPlayTime) * 90f))) * (m_fEndZoomY - m_fStartZoomY);

            // The widget bounds from NGUI give a size, and the position is shifted by half the
            // difference between that size and the scaled size, right on x and down on y. For
            // example, width 200 at scale 0.5 gives 100 and moves x by +50.
            Bounds bDebug = NGUIMath.CalculateRelativeWidgetBounds(transform);
            fWidth = (bDebug.size.x * m_fPosZoomX);
            fHeight = (bDebug.size.y * m_fPosZoomY);
            fTX = m_fStartX + (bDebug.size.x - fWidth) / 2;
            fTY = m_fStartY - (bDebug.size.y - fHeight) / 2;

            gameObject.transform.localPosition = new Vector3(fTX, fTY);
            gameObject.transform.localScale = new Vector3(m_fPosZoomX, m_fPosZoomY);

                gameObject.transform.localScale = new Vector3(m_fPosZoomX, m_fPosZoomY);
                break;

            case ZOOMOUT:
            fTimer = Time.time - m_fTimer;
            if (fTimer > m_fPlayTime)
                fTimer = m_fPlayTime;

            m_fPosZoomX = m_fStartZoomX + Mathf.Sin((Mathf.Deg2Rad * ((fTimer / m_fPlayTime) * 90f))) * (m_fEndZoomX - m_fStartZoomX);
            m_fPosZoomY = m_fStartZoomY + Mathf.Sin((Mathf.Deg2Rad * ((fTimer / m_fPlayTime) * 90f))) * (m_fEndZoomY - m_fStartZoomY);

            // Same position shift as the ZOOMIN branch.
            Bounds bDebug2 = NGUIMath.CalculateRelativeWidgetBounds(transform);
            fWidth = (bDebug2.size.x * m_fPosZoomX);
            fHeight = (bDebug2.size.y * m_fPosZoomY);
            fTX = m_fStartX + (bDebug2.size.x - fWidth) / 2;
            fTY = m_fStartY - (bDebug2.size.y - fHeight) / 2;

            gameObject.transform.localPosition = new Vector3(fTX, fTY);
            gameObject.transform.localScale = new Vector3(m_fPosZoomX, m_fPosZoomY);
                break;
            case DROP:
                fTimer = Time.time - m_fTimer;
                if (fTimer > m_fPlayTime)
                    fTimer = m_fPlayTime;

                // Maps elapsed time onto the drop table: with 40 entries and a play time of 1,
                // t=0.5 gives entry 20. At t=m_fPlayTime the index equals the count, so it is
                // pulled back to the last entry.
                iFrame = (int)((fTimer * m_iDropNumber) / m_fPlayTime);
                if (iFrame >= m_iDropNumber)
                    iFrame = m_iDropNumber - 1;

                gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, m_fDropY[iFrame]);
                break;
        }
    }
}
