// Stand-in for the engine's ILeaderboard: a board of the service, by its id.
namespace UnityEngine.SocialPlatforms {
public interface ILeaderboard {
    string id { get; set; }
}
}
