// Stand-in for Unity Ads (UnityEngine.Advertisements; the ads service is not available here): an ad
// shown answers at once through ShowOptions.resultCallback, with Finished unless the host chose otherwise.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished,
    }

    public class ShowOptions
    {
        /// <summary>Called exactly once with the outcome of the ad.</summary>
        public Action<ShowResult> resultCallback { get; set; }

        public string gamerSid { get; set; }
    }

    public static class Advertisement
    {
        public static bool isSupported { get { return true; } }

        public static bool isInitialized { get; private set; }

        public static bool testMode { get; private set; }

        public static string gameId { get; private set; }

        /// <summary>No ad stays on screen: each one finishes inside Show.</summary>
        public static bool isShowing { get { return false; } }

        public static void Initialize(string gameId)
        {
            Initialize(gameId, false);
        }

        public static void Initialize(string gameId, bool testMode)
        {
            Advertisement.gameId = gameId;
            Advertisement.testMode = testMode;
            isInitialized = true;
        }

        public static bool IsReady()
        {
            return IsReady(null);
        }

        /// <summary>Every placement is ready once the service is initialized.</summary>
        public static bool IsReady(string placementId)
        {
            return isInitialized;
        }

        public static void Show()
        {
            Show(null, null);
        }

        public static void Show(ShowOptions showOptions)
        {
            Show(null, showOptions);
        }

        public static void Show(string placementId)
        {
            Show(placementId, null);
        }

        /// <summary>Shows the ad (recorded in StandIn.AdsRecord) and reports its result: Failed before Initialize.</summary>
        public static void Show(string placementId, ShowOptions showOptions)
        {
            ShowResult result;
            if (!isInitialized)
            {
                result = ShowResult.Failed;
            }
            else
            {
                result = StandIn.AdsRecord.NextResult;
                StandIn.AdsRecord.ShowCount++;
                StandIn.AdsRecord.LastPlacement = placementId;
                StandIn.AdsRecord.Shown.Add(placementId);
            }
            if (showOptions != null && showOptions.resultCallback != null)
                showOptions.resultCallback(result);
        }
    }
}

namespace UnityEngine.StandIn
{
    /// <summary>What the ads stand-in has shown, for the host and tests.</summary>
    public static class AdsRecord
    {
        /// <summary>The result the next ads report (Finished unless a test wants a skip or a failure).</summary>
        public static Advertisements.ShowResult NextResult = Advertisements.ShowResult.Finished;

        public static int ShowCount;

        public static string LastPlacement;

        /// <summary>The placements shown, in order.</summary>
        public static readonly List<string> Shown = new List<string>();

        public static void Reset()
        {
            NextResult = Advertisements.ShowResult.Finished;
            ShowCount = 0;
            LastPlacement = null;
            Shown.Clear();
        }
    }
}
