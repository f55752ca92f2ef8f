using System;
using UnityEngine.SocialPlatforms;

// Stand-in for the Google Play Games sign-in: it signs in only the account that GPG_ACCOUNT names.
namespace GooglePlayGames {
public class PlayGamesLocalUser : ILocalUser {
    public bool authenticated { get; private set; }
    public string userName { get; private set; }

    public void Authenticate(Action<bool> callback)
    {
        userName = Environment.GetEnvironmentVariable("GPG_ACCOUNT");
        authenticated = !string.IsNullOrEmpty(userName);
        callback(authenticated);
    }
}
}
