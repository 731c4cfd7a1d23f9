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
    }

    public static class Advertisement
    {
        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
        }

        /// <summary>Every placement is ready once the service is initialized.</summary>
        public static bool IsReady(string placementId)
        {
            return isInitialized;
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

        /// <summary>The placements shown, in order.</summary>
        public static readonly List<string> Shown = new List<string>();

        public static void Reset()
        {
            NextResult = Advertisements.ShowResult.Finished;
            ShowCount = 0;
            Shown.Clear();
        }
    }
}
