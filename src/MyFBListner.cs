/*
 * Handles Facebook callbacks: on login it grants a one-time coin reward, posts the coin count as
 * the score and tells the friends screen; when the leaderboard arrives it fills the friends panel.
 */
using UnityEngine;

public class MyFBListner : MonoBehaviour {

     public static MyFBListner instance;

	void Awake()
	{
		instance = this;
	}

	void Start () {
	
	}
	internal void OnFacebookLoginSuccessful()
	{
        print("Login");
        // The PlayerPrefs flag limits the 1000-coin bonus to the first login, while the score is
        // posted on every login.
        if (PlayerPrefs.GetInt("Is Rewarded For Login", 0) == 0)
        {
            Game.noOfCoinsLeft += 1000;
            PlayerPrefs.SetInt("Is Rewarded For Login", 1);

            Game.SaveGameSettings();
            print("Rewarded");
        }
		FaceBookActivities.instance.PostScore(Game.noOfCoinsLeft);
        print("Score Posted : " + Game.noOfCoinsLeft);
        if (FriendsScreenScript.instance)
		    FriendsScreenScript.instance.OnFaceBookLoginSuccess();
	}
    internal void OnFBLeaderBoardFetched()
    {
        if(FacebookFriendsPanelScript.instance)
        FacebookFriendsPanelScript.instance.PopulateScrollList();
    }
}
