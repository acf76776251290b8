/*
 * Posts the score as the form field "score" in decimal text to the Graph API path me/scores, then
 * logs the response text.
 */
using UnityEngine;
using System.Collections.Generic;

public class FaceBookPostScore : MonoBehaviour {

	public static FaceBookPostScore instance;

	void Awake()
	{
		instance = this;
	}

	internal void PostScoreAndroid(int score)
	{
		Dictionary<string, string> scoreData = new Dictionary<string, string>();
		scoreData.Add("score", score.ToString());
		FB.API("me/scores", Facebook.HttpMethod.POST, PostScoreCallBack, scoreData);
	}

	void PostScoreCallBack(FBResult result)
	{
		Debug.Log (result.Text);
	}
}
