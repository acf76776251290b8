/*
 * Routes game requests to the Facebook helper singletons: login goes to FaceBookLoginScript, feed
 * posts to FaceBookFeed, invites to FaceBookAppRequest and score posting to FaceBookPostScore.
 * Session checks read FB.IsLoggedIn. PostScore and InviteAFriend return silently without a
 * session, while InviteFriends starts a login instead. GetScoreToBeat reads the cached leaderboard
 * to pick a target score and loads that player's profile picture onto a renderer. The instance
 * field is set in Awake, so callers depend on this object having woken first.
 */
using UnityEngine;

public class FaceBookActivities : MonoBehaviour {

	public static FaceBookActivities instance;

	MonoBehaviour scriptToInvoke;
	string methodToinvokeOnSuccess;

	void Awake()
	{
		instance = this;
	}

	void Start () {
	
	}

	internal void LoginToFaceBook()
	{
		FaceBookLoginScript.instance.LoginToFaceBookAndroid();
	}

	internal void LoginToFacebookWithCallBack(MonoBehaviour _scriptToInvoke,string _methodToInvokeOnSuccess)
	{
		FaceBookLoginScript.instance.LoginToFacebookWithCallBackAndroid(_scriptToInvoke,_methodToInvokeOnSuccess);
	}

	/// <summary>
	/// Post, PostScore and the invite methods all gate on this login state.
	/// </summary>
	internal static bool isSessionValid()
	{
		return (FB.IsLoggedIn);
	}

	internal static void LogOut()
	{
		FB.Logout();
	}

	/// <summary>
	/// FaceBookFeed.Post treats a false result as a reason to log in again with publish permission
	/// before posting.
	/// </summary>
	internal static bool CanMakePost()
	{
		if (FacebookBinding.isSessionValid ()
			&& FacebookBinding.getSessionPermissions ().Contains ("publish_actions"))
			return true;
		else if(FB.IsLoggedIn)
			return true;
		else
			return false;
	}

	internal void PostScore(int score)
	{
		if (!isSessionValid ())return;
		FaceBookPostScore.instance.PostScoreAndroid (score);
	}

	internal void InviteAFriend(string userID)
	{
		if (!isSessionValid ())return;
		FaceBookAppRequest.instance.InviteAFriend(userID);
	}

	/// <summary>
	/// After the login this path triggers, the invite is not sent, so the caller has to call again.
	/// </summary>
	internal void InviteFriends()
	{
		if (!isSessionValid())
		{
			LoginToFaceBook();
			return;
		}
		FaceBookAppRequest.instance.InviteFriends();
	}

	internal void Post(MonoBehaviour _scriptToInvoke,string _methodToinvokeOnSuccess)
	{
		FaceBookFeed.instance.Post (_scriptToInvoke,_methodToinvokeOnSuccess);
	}

	/// <summary>
	/// Scans the leaderboard from last to first and stops at the first score above myHighScore. For
	/// example, with scores [90, 50, 30] and myHighScore 40, 30 fails and 50 wins, so 50 is
	/// returned and that player's picture is fetched. If no score is higher, or the list is not
	/// loaded yet, myHighScore comes back and the player's own picture is shown when userId is set.
	/// </summary>
	internal int GetScoreToBeat(Renderer meshRenderer,int myHighScore)
	{
		int scoreToBeat = myHighScore;
		if(FaceBookLeaderBoard.playersList == null)
		{
			if(FaceBookLoginScript.userId != string.Empty)
			Prime31.Facebook.instance.fetchProfileImageForUserId(FaceBookLoginScript.userId,(Texture2D tex)=>{
				// The image arrives asynchronously, so the renderer may already be gone, and this
				// Unity null check guards the assignment.
				if(meshRenderer)
				meshRenderer.material.mainTexture = tex;
			});
			return myHighScore;
		}

		int index = -1;
		for(int i = FaceBookLeaderBoard.playersList.Count -1;i>=0;i--)
		{
			int score = ((FaceBookUser)FaceBookLeaderBoard.playersList[i]).score;
			if(score > myHighScore)
			{
				index = i;
				break;
			}
		}
		if(index == -1)
		{
			if(FaceBookLoginScript.userId != string.Empty)
				Prime31.Facebook.instance.fetchProfileImageForUserId(FaceBookLoginScript.userId,(Texture2D tex)=>{
					if(meshRenderer)
						meshRenderer.material.mainTexture = tex;
				});
			return myHighScore;
		}
		else
		{
			print ("Fetching image for " + ((FaceBookUser)FaceBookLeaderBoard.playersList[index]).id);
			Prime31.Facebook.instance.fetchProfileImageForUserId(((FaceBookUser)FaceBookLeaderBoard.playersList[index]).id,(Texture2D tex)=>{print ("Fetched");
				if(meshRenderer)
					meshRenderer.material.mainTexture = tex;
			});
			return ((FaceBookUser)FaceBookLeaderBoard.playersList[index]).score;
		}
	}

	/// <summary>
	/// Logs the label, then which of three permissions the current session holds.
	/// </summary>
	internal void PrintPermissions(string info)
	{
		print (info);
		if (FacebookBinding.getSessionPermissions ().Contains ("email"))
		{
			print ("Has Email");
		}
		if (FacebookBinding.getSessionPermissions ().Contains ("publish_actions"))
		{
			print ("Has Publish Action");
		}
		if (FacebookBinding.getSessionPermissions ().Contains ("publish_stream"))
		{
			print ("Has Publish Stream");
		}
	}
}
