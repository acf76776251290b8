/*
 * Requests the signed-in user's friends through a Graph API query and turns each returned name and
 * id into a FaceBookUser in the static faceBookFriendList. Awake publishes the component through
 * the static instance, and RequestFriendsList starts the request. GetFriendsRequestCallback
 * receives the reply. OnFacebookFriendsFetched does the same parsing for a callback that delivers
 * an already-decoded dictionary.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Facebook;


public class FaceBookFriends : MonoBehaviour
{
	public static FaceBookFriends instance;
	internal static ArrayList faceBookFriendList;
	internal static ArrayList playingFriendsList;
	// Use this for initialization
	void Awake ()
	{
		instance = this;
	}
	
	void Start ()
	{
		// The list is static, so it is only created when no earlier instance has made one.
		if (playingFriendsList == null) {
			playingFriendsList = new ArrayList ();
		}
	
	}

	internal void RequestFriendsList ()
	{
		RequestFriendsListAndroid ();
	}

	void TimeOut() {
	}

	void OnFacebookFriendsFetched(string error, object result) {
		if( error != null ) {
			print("Error Fetching Friends");
			Debug.LogError(error);
			return;
		}
		
		Prime31.Utils.logObject(result);
		
		// A new list is made only after the error check, so a failed fetch leaves the previous
		// list untouched.
		faceBookFriendList = new ArrayList ();
		// lets dig around in the results and see what we got
		var dict = (Dictionary<string,object>)result;
		var friends = (List<object>)dict["data"];
		for( int i = 0; i < friends.Count; i++ )
		{
			var friend = (Dictionary<string,object>)friends[i];
			string userName = friend["name"] as string;
			string id = friend["id"] as string; 
			faceBookFriendList.Add(new FaceBookUser(id,userName));
		}
	}


	internal void RequestFriendsListAndroid ()
	{
		// The query limits the friends edge to name and id, the two keys the callback reads.
		FB.API ("me?fields=friends.fields(name,id)", Facebook.HttpMethod.GET, GetFriendsRequestCallback);
	}

	private void GetFriendsRequestCallback (FBResult result)
	{
		if (result.Error != null) {
			print ("Error Fetching Friends");
			return;
		}
		List<object> friendsList = FBUtil.DeserializeJSONFriends (result.Text);
		// When parsing yields nothing, the method returns before replacing the list, keeping
		// earlier results.
		if (friendsList == null)
			return;
		faceBookFriendList = new ArrayList ();
		
		for (int i=0; i<friendsList.Count; i++) {
			Dictionary<string,object> dict = (Dictionary<string,object>)friendsList [i];
			string userName = dict ["name"] as string;
			string id = dict ["id"] as string;
			faceBookFriendList.Add (new FaceBookUser (id, userName));
		}

	}
}
