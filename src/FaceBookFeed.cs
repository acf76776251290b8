/*
 * Posts a message with the app-store link to the player's Facebook feed, then calls a
 * caller-supplied method by name on success. Post stores that target, then either posts directly
 * or first runs a plain login or a publish-permission login, and both of those call PostToFaceBook
 * back by name. The completion handler hides the activity view and shows an alert on error.
 * Otherwise it invokes the stored method with zero delay. PostOnFriendsWall separately opens a
 * feed dialog addressed to one friend.
 */
using UnityEngine;
using System.Collections.Generic;

public class FaceBookFeed : MonoBehaviour {

	public static FaceBookFeed instance;
	
	MonoBehaviour scriptToInvoke;
	string methodToinvokeOnSuccess;

	void Awake()
	{
		instance = this;
	}
	
	internal void Post(MonoBehaviour _scriptToInvoke,string _methodToinvokeOnSuccess)
	{
		// These are stored before any login so the completion handler can still reach them after
		// the login round trip. A later Post overwrites them.
		scriptToInvoke = _scriptToInvoke;
		methodToinvokeOnSuccess = _methodToinvokeOnSuccess;
		if (!FaceBookActivities.isSessionValid ())
			FaceBookLoginScript.instance.LoginToFacebookWithCallBack(this,"PostToFaceBook");
		else if (!FaceBookActivities.CanMakePost ()) 
			FaceBookLoginScript.instance.LoginWithPublishPermissionWithCallBack (this,"PostToFaceBook");
		else PostToFaceBook();
	}

	void PostToFaceBook()
	{
		EtceteraBinding.showBezelActivityViewWithLabel (string.Empty);
		string defaultCaption =  "I am playing Magic Slot " + Game.noOfCoinsLeft.ToString () + " points in Flappy Monster !!";
		Prime31.Facebook.instance.postMessageWithLink (defaultCaption,Variables.appStoreLink,"Flappy Monster",OnPostMessageWithLinkCompleted);
	}

	void OnPostMessageWithLinkCompleted( string error, object result )
	{
		EtceteraBinding.hideActivityView();
		
		if( error != null )
		{
			EtceteraBinding.showAlertWithTitleMessageAndButton( "Error Posting", error.ToString(), "Close" );
			Debug.LogError( error );
			return;
		}
		if(scriptToInvoke != null)
			scriptToInvoke.Invoke (methodToinvokeOnSuccess,0);
	}

	internal void PostOnFriendsWall(string userID,string userName,int score)
	{
		Dictionary<string, string> dict = new Dictionary<string, string>();
		dict.Add("app_id",FaceBookLoginScript.facebookAppID);
		dict.Add("link",Variables.appStoreLink);
		dict.Add("name","Flappy Monster");
		dict.Add("caption",userName + ", I beat your score in Flappy Monster!");
		dict.Add("description","I got " + (Game.noOfCoinsLeft).ToString () + " points... "+ (Game.noOfCoinsLeft - score).ToString() + " higher than you!");
		dict.Add("to", userID);
		FacebookBinding.showDialog("feed",dict);
	}
}
