/*
 * Declares an internal callback type taking an id, a double progress value and a callback that
 * receives a bool.
 */
using System;
using GooglePlayGames.Native;
using GooglePlayGames.BasicApi.SavedGame;
using GooglePlayGames.OurUtils;
using UnityEngine;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id,
                                          double progress,
                                          Action<bool> callback);
}
