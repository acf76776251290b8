/*
 * Sends Facebook app-request invites with a fixed title and message, either to one user or without
 * a recipient list. The public entry points route to the Android variants, which call
 * FB.AppRequest and log the response text. The IOS variants instead build a dialog dictionary for
 * FacebookBinding.showDialog. The instance field is set in Awake for callers such as
 * FaceBookActivities.
 */
using UnityEngine;
using System.Collections.Generic;

public class FaceBookAppRequest : MonoBehaviour {



	public static FaceBookAppRequest instance;

	string title = "Air Surfer Crazy !!";
	string message = "Hey try this awesome game. You will love it !!";

	void Awake()
	{
		instance = this;
	}

	internal void InviteAFriend(string userID)
	{
		InviteAFriendAndroid (userID);
	}

	internal void InviteAFriendIOS(string userID)
	{
		Dictionary<string, string> dict = new Dictionary<string, string>();
		dict.Add("title",title);
		dict.Add("message", message);
		dict.Add("to",userID);
		FacebookBinding.showDialog("apprequests",dict);
	}

	internal void InviteAFriendAndroid(string userID)
	{
		// FB.AppRequest takes an array of recipients, so the single user id is wrapped in a
		// one-element array.
		string[] to ={userID};
		FB.AppRequest (message, to, string.Empty, null, null, string.Empty, title, SingleInviteCallBack);
	}

	void SingleInviteCallBack(FBResult result)
	{
		Debug.Log (result.Text);
	}

	internal void InviteFriends()
	{
		InviteFriendsAndroid();
	}

	internal void InviteFriendsIOS()
	{
		Dictionary<string, string> dict = new Dictionary<string, string>();
		dict.Add("title","Beat my score in Air Surfer !");
		// The message uses the current Game.noOfCoinsLeft value as the score.
		dict.Add("message","My score is " + Game.noOfCoinsLeft.ToString() + " !!");
		FacebookBinding.showDialog("apprequests",dict);
	}

	internal void InviteFriendsAndroid()
	{
		// Unlike the single-user call, this passes a null recipient list.
		FB.AppRequest(message,null,string.Empty , null, null, string.Empty, title, InviteToAllCallBack);
	}

	void InviteToAllCallBack(FBResult result)
	{
		Debug.Log (result.Text);
	}

}
