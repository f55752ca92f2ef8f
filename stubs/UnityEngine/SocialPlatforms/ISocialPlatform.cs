using System;

// Stand-in for the engine's ISocialPlatform: what a sign-in and leaderboard service gives Social.
namespace UnityEngine.SocialPlatforms {
public interface ISocialPlatform {
    ILocalUser localUser { get; }

    ILeaderboard CreateLeaderboard();
    void ShowLeaderboardUI();
    void ReportScore(long score, string board, Action<bool> callback);
}
}
