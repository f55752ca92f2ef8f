using UnityEngine.SocialPlatforms;

// Stand-in for the Google Play Games plug-in's leaderboard: a board by its id.
namespace GooglePlayGames {
public class PlayGamesLeaderboard : ILeaderboard {
    public string id { get; set; }
}
}
