/*
 * Defines DataSource, which says whether a read may be served from cache or must go to the
 * network. The using aliases shorten the Cwrapper type names.
 */
using C = GooglePlayGames.Native.Cwrapper.Common;
using R = GooglePlayGames.Native.Cwrapper.ResponseStatus;
using DataReaderC = GooglePlayGames.Native.Cwrapper.DataReader;
using DataWriterC = GooglePlayGames.Native.Cwrapper.DataWriter;
using DataSourceC = GooglePlayGames.Native.Cwrapper.DataSource;
using ImageManagerC = GooglePlayGames.Native.Cwrapper.ImageManager;
using ImageFetcherC = GooglePlayGames.Native.Cwrapper.ImageFetcher;
using ImageLoaderC = GooglePlayGames.Native.Cwrapper.ImageLoader;
using ImageResolutionCB = GooglePlayGames.Native.Cwrapper.ImageManager.OnImageFetchedCallback;
using Types = GooglePlayGames.Native.Cwrapper.Types;
using GooglePlayGames.BasicApi;


namespace GooglePlayGames.BasicApi
{
    public enum DataSource
    {
        /// <summary>
        /// Because it is 0, this is the value a default DataSource holds.
        /// </summary>
        ReadCacheOrNetwork = 0x00,
        ReadNetworkOnly = 0x01,
    }
}
