using System;
using UnityEngine.SocialPlatforms;

// Stand-in for the engine's Social: hands every call on to the active platform.
namespace UnityEngine {
public static class Social {
    public static ISocialPlatform Active;

    public static ILocalUser localUser => Active.localUser;

    public static ILeaderboard CreateLeaderboard() => Active.CreateLeaderboard();
    public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
    public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
}
}
