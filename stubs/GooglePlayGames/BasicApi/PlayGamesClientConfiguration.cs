// Stand-in for the Google Play Games plug-in's client configuration; the game builds the default one.
namespace GooglePlayGames.BasicApi {
public struct PlayGamesClientConfiguration {
    public class Builder {
        public PlayGamesClientConfiguration Build() => new PlayGamesClientConfiguration();
    }
}
}
