using System;

// Stand-in for the engine's ILocalUser: the player signed in to the service, or not.
namespace UnityEngine.SocialPlatforms {
public interface ILocalUser {
    bool authenticated { get; }
    string userName { get; }

    void Authenticate(Action<bool> callback);
}
}
