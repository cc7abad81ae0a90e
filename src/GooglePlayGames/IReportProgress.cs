/*
 * Internal delegate reporting a progress value for an id, with a callback taking a bool.
 */
using System;

namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress, System.Action<bool> callback);
}
