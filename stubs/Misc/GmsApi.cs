// Stand-in for the Android Play services Java wrapper types (Com.Google.Android.Gms.*) that the
// game's copies of Result/Stats/PlayerStats (src/Com/**) name but do not define. Nothing calls them.
namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>The status of a Play services call.</summary>
    public class Status
    {
    }

    /// <summary>A result that arrives later.</summary>
    public class PendingResult<R>
    {
    }

    /// <summary>The connection to Play services.</summary>
    public class GoogleApiClient
    {
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    /// <summary>The Java object behind a Stats_LoadPlayerStatsResult.</summary>
    public class Stats_LoadPlayerStatsResultObject
    {
    }
}
