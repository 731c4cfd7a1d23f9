/*
 * Limits how often each ad ID can be shown. Each ID keeps the time, in ticks, when it may next be
 * shown, stored in PlayerPrefs, and Update recomputes the seconds left for every ID. ShowUnityAds
 * checks that gap, finds the placement in the ads table and shows the ad. The result callback
 * calls the caller's handler, and a finished or skipped view sets the next allowed time from the
 * table's retry minutes. Initialize loads the stored times and StartUp initializes the
 * Advertisement SDK.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System;
using GameTBL;

public static class UnityAds
{
    static string GAME_ID = "YOUR_UNITY_ADS_GAME_ID";

    public delegate void UnityAdsResult(eUNITYADS_ID AdsID, bool bSuccess);
    static UnityAdsResult AdsCallbackResult = null;

    /// <summary>
    /// Both arrays are indexed by ID value: AdsTime holds tick times, and AdsTimeGap holds the
    /// seconds left, which turn negative once that time has passed.
    /// </summary>
    static long[] AdsTime = new long[(int)eUNITYADS_ID.MAX];
    static long[] AdsTimeGap = new long[(int)eUNITYADS_ID.MAX];
    public static eUNITYADS_ID ViewUnityAdsID = eUNITYADS_ID.MAX;
    public static void Initialize()
    {
        LoadAdsTime();
    }

    public static void StartUp()
    {
        Advertisement.Initialize(GAME_ID, false);
    }
    static void LoadAdsTime()
    {
        for (int i = 0; i < (int)eUNITYADS_ID.MAX; i++)
        {
            string StrKey = "UnityAds_" + ((eUNITYADS_ID)i).ToString();

            // A missing key yields an empty string, so the time stays 0 and the ad is available at
            // once.
            string StrTime = PlayerPrefs.GetString(StrKey);

            if (StrTime != null && StrTime != string.Empty)
            {
                AdsTime[i] = long.Parse(StrTime);
            }
            UpdateTime((eUNITYADS_ID)i);
        }
    }
    public static bool GetAdsPossable(eUNITYADS_ID _id)
    {
        short iID = (short)_id;
        if (AdsTimeGap.Length > iID)
        {
            // Ready once the gap is zero or below; an ID beyond the array is never ready.
            return AdsTimeGap[iID] <= 0;
        }
        return false;
    }

    public static long GetAdsTime(eUNITYADS_ID _id)
    {
        short iID = (short)_id;
        if (AdsTime.Length > iID)
        {
            return AdsTime[iID];
        }
        return 0;
    }
    public static long GetAdsTimeGap(eUNITYADS_ID _id)
    {
        short iID = (short)_id;
        if (AdsTimeGap.Length > iID)
        {
            return AdsTimeGap[iID];
        }
        return 0;
    }

    public static void SaveAdsTime(eUNITYADS_ID _id, long _lTime)
    {
        AdsTime[(int)_id] = _lTime;

        string StrKey = "UnityAds_" + _id.ToString();

        // Negative times change only the in-memory value and are not stored.
        if (_lTime >= 0)
        {
            PlayerPrefs.SetString(StrKey, _lTime.ToString());
        }
    }
    public static void ResetAds()
    {
        for (int i = 0; i < (int)eUNITYADS_ID.MAX; i++)
        {
            SaveAdsTime((eUNITYADS_ID)i, 0);
        }
    }

    /// <summary>
    /// 광고 가능시점 Timer 카운팅.
    /// </summary>
    public static void Update()
    {
        for (int i = 0; i < (int)eUNITYADS_ID.MAX; i++)
        {
            UpdateTime((eUNITYADS_ID)i);
        }
    }
    public static void UpdateTime(eUNITYADS_ID id)
    {
        long lCurrentTime = DateTime.Now.Ticks;
        short iID = (short)id;
        // Integer division truncates toward zero, e.g. 90.5 s left gives 90, and 0.5 s left gives
        // 0, which already counts as ready.
        AdsTimeGap[iID] = (AdsTime[iID] - lCurrentTime) / TimeSpan.TicksPerSecond;
    }
    static void OnAdsShowResultCallBack(UnityEngine.Advertisements.ShowResult result)
    {
        short iID = (short)ViewUnityAdsID;
        switch (result)
        {
            case UnityEngine.Advertisements.ShowResult.Finished:
            // A skipped view counts as success, just like a finished one.
            case UnityEngine.Advertisements.ShowResult.Skipped:
                {
                    if (AdsCallbackResult != null) AdsCallbackResult(ViewUnityAdsID, true);
                   
                    // Uses 60 minutes when the table has no entry for this ID.
                    long lMinutes = 60;
                    cUnityAdsData tmpData = TableManager.UnityAdsTable.FindData(iID);
                    if (tmpData != null) lMinutes = tmpData.RetryTime;
                    DateTime NextAdsTime = DateTime.Now.AddMinutes(lMinutes);
                    SaveAdsTime(ViewUnityAdsID, NextAdsTime.Ticks);
                    gScore.SetScore(eGameScore.AvertiseView, 1);
                }
                break;
            case UnityEngine.Advertisements.ShowResult.Failed:
                {
                    if (AdsCallbackResult != null) AdsCallbackResult(ViewUnityAdsID, false);
                    break;
                }
            default:
                break;
        }
    }
    static void ShowUnityAds(string PLACEMENTID)
    {
        if (Advertisement.IsReady(PLACEMENTID))
        {
        	
            Advertisement.Show(PLACEMENTID, new ShowOptions() { resultCallback = OnAdsShowResultCallBack });
        }
        else
        {
            // A placement that is not ready reports failure to the stored handler.
            if (AdsCallbackResult != null) AdsCallbackResult(ViewUnityAdsID, false);
        }
    }
    public static void ShowUnityAds(eUNITYADS_ID eID, UnityAdsResult InResult = null)
    {
        // While the ID is still waiting, the call returns without calling InResult.
        if (GetAdsPossable(eID))
        {
            short iID = (short)eID;
            cUnityAdsData tmpData = TableManager.UnityAdsTable.FindData(iID);
            if (tmpData != null)
            {
                // Kept in static fields because the show result callback receives only the result.
                ViewUnityAdsID = eID;
                AdsCallbackResult = InResult;
                ShowUnityAds(tmpData.PLACEMENT_ID);
            }
            else
            {
                if (InResult != null) InResult(eID, false);
            }
        }
    }
}
