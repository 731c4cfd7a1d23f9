/*
 * Turns action types into display text by passing a fixed system-string key to
 * TableManager.GetSystemString, which picks the text for the current game language; action types
 * without a case fall through to an empty string.
 */
using UnityEngine;
using GameTBL;

public static class Description
{
    public static string GetHeroStyleDesc(int RunnerID)
    {
        eRunnerStyle StyleID = (eRunnerStyle)RunnerID;

        switch (StyleID)
        {
            case eRunnerStyle.Flash:
                break;

            case eRunnerStyle.Ranger:
                break;

            case eRunnerStyle.Jumper:
                break;
        }

        return string.Empty;
    }

    /// <summary>
    /// Each known action maps to one system-string key: for example, Slime reads key 101 and None
    /// reads key 0.
    /// </summary>
    public static string GetActionDesc(eActionType ActionID)
    {
        switch(ActionID)
        {
            case eActionType.None:
                return TableManager.GetSystemString(0);

            case eActionType.Jumper:
                return TableManager.GetSystemString(87);

            case eActionType.Launch:
                return TableManager.GetSystemString(90);

            case eActionType.Slime:
                return TableManager.GetSystemString(101);

            case eActionType.Kamikazi:
                return TableManager.GetSystemString(106);
        }

        return string.Empty;
    }
}
