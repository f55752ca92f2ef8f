/*
 * Scores are kept only for a signed-in user, and InitializeInstance ignores its configuration,
 * which the plug-in applies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

// Stand-in for the Google Play Games service: it keeps the scores reported to each board here, and
// its leaderboard "UI" prints them.
namespace GooglePlayGames {
public class PlayGamesPlatform : ISocialPlatform {
    public static bool DebugLogEnabled;
    public static PlayGamesPlatform Instance { get; private set; }
    public Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();

    public ILocalUser localUser { get; } = new PlayGamesLocalUser();

    public static void InitializeInstance(PlayGamesClientConfiguration configuration) { Instance = new PlayGamesPlatform(); }

    // Makes the service the one that Social hands on to.
    public static PlayGamesPlatform Activate()
    {
        Social.Active = Instance;
        return Instance;
    }

    public ILeaderboard CreateLeaderboard() => new PlayGamesLeaderboard();

    public void ReportScore(long score, string board, Action<bool> callback)
    {
        if (!localUser.authenticated)
        {
            callback(false);
            return;
        }
        if (!scores.ContainsKey(board))
            scores[board] = new List<long>();
        scores[board].Add(score);
        callback(true);
    }

    public void ShowLeaderboardUI()
    {
        if (!localUser.authenticated)
            Debug.Log("Leaderboard: not signed in");
        else if (scores.Count == 0)
            Debug.Log("Leaderboard: no scores yet");
        foreach (KeyValuePair<string, List<long>> board in scores)
            Debug.Log("Leaderboard " + board.Key + ": " + string.Join(", ", board.Value.OrderByDescending(s => s).Select(s => localUser.userName + " " + s)));
    }
}
}
