// Stand-in for the engine's Game Center platform. The game imports its namespace and doesn't use it,
// and a namespace reaches another assembly only through a type.
namespace UnityEngine.SocialPlatforms.GameCenter {
public class GameCenterPlatform {
}
}
