/*
 * Builds the leaderboard as FaceBookUser entries with scores, sorts them from highest to lowest
 * score, then calls MyFBListner.instance.OnFBLeaderBoardFetched. Inside the editor, fixed sample
 * names and ids get random scores. On a device, the scores come from the app's Graph scores
 * endpoint. Both paths fill the static playersList, sort it, and only then notify the listener, so
 * the listener always reads the sorted list.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Facebook;
using Prime31;

public class FaceBookLeaderBoard : MonoBehaviour
{
	public static FaceBookLeaderBoard instance;
	public static ArrayList playersList;
	private int leaderboardTotal;
	private int leaderboardCount;

	// Use this for initialization
	void Awake ()
	{
		instance = this;
	}
	
	void Start ()
	{
	}

	internal void GetLeaderBoard ()
	{
		// Application.isEditor is true only when running inside the Unity editor.
		if (Application.isEditor)
			GetLeaderBoardInEditor ();
		else
			GetLeaderBoardOnDevice ();
	}
 

	private void GetLeaderBoardInEditor ()
	{
		print ("Editor");
	
		playersList = new ArrayList ();
		FaceBookUser fb;
		string[] names = new string[]{"Alex","Sam","Robin","Taylor" ,"Jordan","Robin","Casey","Lee Morgan"};
		string[] ids = new string[]{"100000001","100000002","100000003","100000004","100000005","100000006","100000007","100000008"};
		for (int k = 0; k < names.Length; k++) {
			// Random.Range with integers excludes the upper bound, so sample scores run from 0 to
			// 998.
			fb = new FaceBookUser (ids [k], names [k], UnityEngine.Random.Range (0, 999));
			playersList.Add (fb);
		}

		ReOrganizeFaceBookFriendList ();
		MyFBListner.instance.OnFBLeaderBoardFetched ();
		

	}

	private void GetLeaderBoardOnDevice ()
	{
		// Produces "/" followed by the app ID and "/scores".
		string graphPath="/"+FaceBookLoginScript.facebookAppID+"/scores";
		Prime31.Facebook.instance.graphRequest (graphPath, OnLeaderboardFetched);
	
	}



	void OnLeaderboardFetched(string error, object result)
	{		
		Debug.Log("Facebook >> OnLeaderboardComplete");
		if (error != null) {
			Debug.LogError(error);
			return;
		}
		Prime31.Utils.logObject(result);
		
		// lets dig around in the results and see what we got
		var dict = (Dictionary<string,object>)result;
		var players = (List<object>)dict["data"];
		playersList = new ArrayList();
		for(int i = 0; i < players.Count; i++)
		{
			var player = (Dictionary<string,object>)players[i];
			// The score goes through ToString and int.Parse, so a value that is not a plain
			// integer throws.
			string score =  player["score"].ToString();
			var user = (Dictionary<string,object>)player["user"];
			string name = user["name"] as string;
			string id = user["id"] as string;
			// Only the first word of the name is kept, so "Lee Morgan" becomes "Lee".
			name=name.Split(' ')[0];
			playersList.Add(new FaceBookUser(id, name,int.Parse(score)));
		}

		ReOrganizeFaceBookFriendList ();
		MyFBListner.instance.OnFBLeaderBoardFetched ();

	}


	/// <summary>
	/// Bubble sort in descending order, with one full pass per entry over all adjacent pairs. Equal
	/// scores are never swapped. For example, [3,7,5] becomes [7,3,5] and then [7,5,3] on the first
	/// pass.
	/// </summary>
	void ReOrganizeFaceBookFriendList ()
	{
		for (int k = 0; k < playersList.Count; k++) {
			for (int n = 0; n < playersList.Count - 1; n++) {
				if (((FaceBookUser)playersList [n]).score < ((FaceBookUser)playersList [n + 1]).score) {
					Swap (n);
				}
			}
		}
	}

	/// <summary>
	/// Swaps the field values instead of the list slots, so each FaceBookUser object stays where it
	/// is while its contents change.
	/// </summary>
	void Swap (int i)
	{
		string userName = ((FaceBookUser)playersList [i]).userName;
		string id = ((FaceBookUser)playersList [i]).id;
		int score = ((FaceBookUser)playersList [i]).score;
		((FaceBookUser)playersList [i]).userName = ((FaceBookUser)playersList [i + 1]).userName;
		((FaceBookUser)playersList [i]).id = ((FaceBookUser)playersList [i + 1]).id;
		((FaceBookUser)playersList [i]).score = ((FaceBookUser)playersList [i + 1]).score;
		((FaceBookUser)playersList [i + 1]).userName = userName;
		((FaceBookUser)playersList [i + 1]).id = id;
		((FaceBookUser)playersList [i + 1]).score = score;
	}

}
