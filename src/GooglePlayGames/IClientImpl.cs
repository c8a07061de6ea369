/*
 * Platform hooks used by the Play Games client: build a platform configuration from client
 * settings, create a token client with an optional reset, fetch player stats through a native API
 * client pointer into a status-and-stats callback, and set where popups appear.
 */
using System;
using System.Runtime.CompilerServices;

using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Events;
using GooglePlayGames.BasicApi.Multiplayer;
using GooglePlayGames.BasicApi.Nearby;
using GooglePlayGames.BasicApi.SavedGame;

using GooglePlayGames.Native.PInvoke;

using UnityEngine;

namespace GooglePlayGames
{
    internal interface IClientImpl
    {

        PlatformConfiguration CreatePlatformConfiguration(
            GooglePlayGames.BasicApi.PlayGamesClientConfiguration clientConfig);

        TokenClient CreateTokenClient(bool reset);

        void GetPlayerStats(IntPtr apiClientPtr,
            Action<CommonStatusCodes, PlayerStats> callback);

        void SetGravityForPopups(IntPtr apiClient, Gravity gravity);
    }
}
