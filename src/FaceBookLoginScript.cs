/*
 * Wraps the Facebook SDK login. Start calls FB.Init, and each login entry point ends in Login with
 * a permission scope and an optional target and method name. On success the callback stores
 * FB.UserId in userId, notifies MyFBListner, and then invokes the stored method with no delay. The
 * Android entry points and LoginToFacebookWithCallBack all ask for email and publish_actions;
 * LoginWithPublishPermissionWithCallBack asks only for publish_actions.
 */
using UnityEngine;

public class FaceBookLoginScript : MonoBehaviour {

	public static FaceBookLoginScript instance;
	internal static string userId = string.Empty;
	public static string facebookAppID = "YOUR_FACEBOOK_APP_ID";

	MonoBehaviour scriptToInvoke;
	string methodToInvokeOnSuccess;

	void Awake()
	{
		instance = this;
	}

	void Start () {
		FB.Init(OnInitComplete);
	}

	void OnInitComplete()
	{
		print ("Facebook Initialised");
	}

	internal void LoginToFaceBookAndroid()
	{
		// With a null target, a successful login only updates userId and MyFBListner.
		LoginToFacebookWithCallBackAndroid(null, string.Empty);
	}

	internal void LoginToFacebookWithCallBack(MonoBehaviour _scriptToInvoke,string _methodToInvokeOnSuccess)
	{
		LoginToFacebookWithCallBackAndroid(_scriptToInvoke,_methodToInvokeOnSuccess);
	}

	internal void LoginToFacebookWithCallBackAndroid(MonoBehaviour _scriptToInvoke,string _methodToInvokeOnSuccess)
	{
		Login("email,publish_actions",_scriptToInvoke,_methodToInvokeOnSuccess);
	}

	internal void LoginWithPublishPermissionWithCallBack(MonoBehaviour _scriptToInvoke,string _methodToInvokeOnSuccess)
	{
		Login("publish_actions",_scriptToInvoke,_methodToInvokeOnSuccess);
	}

	void Login(string scope,MonoBehaviour _scriptToInvoke,string _methodToInvokeOnSuccess)
	{
		// Kept until the login answers, then the caller's method is invoked.
		scriptToInvoke = _scriptToInvoke;
		methodToInvokeOnSuccess = _methodToInvokeOnSuccess;
		// A second login before the first answers replaces the stored target and method.
		FB.Login(scope,LoginCallBack);
	}

	void LoginCallBack(FBResult result)
	{
		// Success is judged by FB.IsLoggedIn rather than by the result object; on failure nothing
		// is invoked.
		if(!FB.IsLoggedIn)
		{
			print ("Login Failed");
			return;
		}
		userId = FB.UserId;
		MyFBListner.instance.OnFacebookLoginSuccessful();
		if(scriptToInvoke != null)
			scriptToInvoke.Invoke(methodToInvokeOnSuccess,0);
	}
}
