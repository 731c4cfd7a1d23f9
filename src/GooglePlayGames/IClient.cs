/*
 * Internal Play Games plugin contracts. IClientImpl builds the platform configuration and a
 * TokenClient, sets popup gravity on a native API client pointer, and reports player stats through
 * a callback. A TokenClient is configured through its Set and AddOauthScopes calls, then
 * FetchTokens reports an int result to its callback, and the Get methods read the email, auth code
 * and ID token.
 */
using System;
using UnityEngine;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.OurUtils;
using GooglePlayGames.Native;
using GooglePlayGames.Native.PInvoke;
using Types = GooglePlayGames.Native.Types;

namespace GooglePlayGames
{

    internal interface IClientImpl
    {
        PlatformConfiguration CreatePlatformConfiguration(PlayGamesClientConfiguration clientConfig);
        TokenClient CreateTokenClient(bool reset);
        void SetGravityForPopups(IntPtr apiClient, Gravity gravity);
        void GetPlayerStats(IntPtr apiClientPtr, Action<CommonStatusCodes, PlayerStats> callback);
    }

    internal delegate void ReportProgress(string id, double progress, Action<bool> callback);

    internal interface TokenClient
    {
        string GetEmail();

        string GetAuthCode();

        string GetIdToken();

        void GetAnotherServerAuthCode(bool reAuthenticateIfNeeded, Action<string> callback);

        void Signout();

        void SetRequestAuthCode(bool flag, bool forceRefresh);

        void SetRequestEmail(bool flag);

        void SetRequestIdToken(bool flag);

        void SetWebClientId(string webClientId);

        void SetAccountName(string accountName);

        void AddOauthScopes(string[] scopes);

        void SetHidePopups(bool flag);

        bool NeedsToRun();

        void FetchTokens(Action<int> callback);
    }
}
