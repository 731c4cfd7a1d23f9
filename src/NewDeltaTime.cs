/*
 * Blends three frame-time measures into DeltaTime. Update measures real time since the previous
 * Update, scaled by timeScale. LateUpdate averages that with Time.deltaTime and
 * Time.smoothDeltaTime.
 */
using UnityEngine;

public static class NewDeltaTime
{
    static float LastFrame = 0;
    static float CurFrame;
    static float NewDeltaFrame;
    public static float DeltaTime;

    // 시작시점 초기화
    public static void Reset()
    {
        LastFrame = CurFrame = Time.realtimeSinceStartup;
        NewDeltaFrame = Time.smoothDeltaTime;
    }

    // Update
    public static void Update()
    {
        CurFrame  = Time.realtimeSinceStartup;
        NewDeltaFrame = CurFrame - LastFrame;
        NewDeltaFrame *= Time.timeScale;
        LastFrame = CurFrame;
    }

    // LateUpdate
    public static void LateUpdate()
    {
        // For example, 0.016, 0.017 and 0.018 sum to 0.051, and one third of that is about 0.017.
        DeltaTime = (Time.deltaTime + Time.smoothDeltaTime + NewDeltaFrame) * 0.33333f;
    }
}
