// Stand-in for the Google Play Games plugin's internal types that the game's copy of the plugin
// (src/GooglePlayGames/IClient.cs, BasicApi/Gravity.cs, BasicApi/DataSource.cs) names but does not
// define. Nothing calls them; they exist so those files compile (a using needs its namespace to hold
// a type, an alias needs its target).
using System;

namespace GooglePlayGames.BasicApi
{
    /// <summary>Status codes of the Play services calls (IClient.cs names only the type).</summary>
    public enum CommonStatusCodes
    {
    }

    /// <summary>Player statistics (none are available here).</summary>
    public class PlayerStats
    {
    }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>Keeps the namespace (only imported by IClient.cs).</summary>
    internal static class MultiplayerNamespace
    {
    }
}

namespace GooglePlayGames.Native
{
    /// <summary>Target of IClient.cs's <c>using Types = GooglePlayGames.Native.Types;</c>.</summary>
    public static class Types
    {
    }
}

namespace GooglePlayGames.Native.PInvoke
{
    /// <summary>The native platform configuration made from a PlayGamesClientConfiguration.</summary>
    public abstract class PlatformConfiguration
    {
    }
}

namespace GooglePlayGames.Native.Cwrapper
{
    // Targets of the aliases at the top of src/GooglePlayGames/BasicApi/DataSource.cs.
    public static class Common { }
    public static class ResponseStatus { }
    public static class DataReader { }
    public static class DataWriter { }
    public static class DataSource { }
    public static class ImageFetcher { }
    public static class ImageLoader { }
    public static class Types { }

    public static class ImageManager
    {
        public delegate void OnImageFetchedCallback(IntPtr arg0, IntPtr arg1);
    }
}
