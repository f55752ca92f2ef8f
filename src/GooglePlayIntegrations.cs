using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class GooglePlayIntegrations : MonoBehaviour {


	public string lb;

	public ILeaderboard leaderboard;

    public GameObject go;

    bool signInDone;

	// Use this for initialization
	void Start () {
        print("++++++++++++++++++++++" + gameObject.name);
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build(); //initialize
		PlayGamesPlatform.InitializeInstance(config);
		PlayGamesPlatform.Activate();

		PlayGamesPlatform.DebugLogEnabled = true;

		Social.localUser.Authenticate(ProcessAuthentication);  //sign in

		leaderboard = Social.CreateLeaderboard (); //create take time to retrieve leaderboard
		leaderboard.id = "LEADERBOARD_ID_PLACEHOLDER";

	}

	void ProcessAuthentication(bool success)
        { 
			signInDone = true;
			if (success) {
				Debug.Log ("Authenticated, user = " + Social.localUser.userName);
			} else {
				Debug.Log ("Authentication failed");
            Destroy(go);
			}
		}
	// Update is called once per frame
	void Update () {
        // go is destroyed whenever the user is not signed in once sign-in has finished.
        if (signInDone && !Social.localUser.authenticated)
        {
            Destroy(go);
        }
	}

	public void OnShowLeaderBoard()
	{
		Social.ShowLeaderboardUI ();//bringup leaderboard
	}

	public void OnAddScoreToLeaderBoard(int score)
	{
		if (Social.localUser.authenticated) {

			// The score is only sent when signed in, and on failure go is destroyed.
			Social.ReportScore (score, leaderboard.id , success => {
				if(success)
				{
					Debug.Log("Update Score Success");
                    go.transform.Rotate(new Vector3(10, 10, 10));
				}
				else
				{
					Debug.Log("Update Score Fail");
                    Destroy(go);
				}
			});
		}
	}

}
