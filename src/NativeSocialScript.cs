/*
 * Shares a score message through Android's share sheet, using a single ACTION_SEND intent built in
 * Start and reused by each Share call.
 */
using UnityEngine;

public class NativeSocialScript : MonoBehaviour 
{
	internal static NativeSocialScript instance;
	AndroidJavaClass intentClass;
	AndroidJavaObject intentObject;
	void Awake()
	{
		instance = this;
	}
	
	void Start () 
	{
		intentClass = new AndroidJavaClass("android.content.Intent");
		intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
	}
	
	internal void Share(string URL,string text = "Zombie Smack Town") 
	{
		// The subject is rebuilt from Game.bestScore, and the URL goes in as the body text; Start
		// must have run first to create intentObject.
		text = "I scored "+ Game.bestScore.ToString() + " in Zombie Smack Town !!";
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), text);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), URL);
			intentObject.Call<AndroidJavaObject>("setType", "text/plain");
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			// The intent is started from Unity's current Android activity.
			AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
			// Start activity
			currentActivity.Call("startActivity", intentObject);
	}
}
