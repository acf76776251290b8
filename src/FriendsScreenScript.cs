/*
 * Drives the friends screen's connect and disconnect controls. Connecting either starts a login
 * or, when a post can already be made, goes straight to requesting the leaderboard. Disconnecting
 * clears the friend data and the panel, shows the connect container again and logs out.
 */
using UnityEngine;

public class FriendsScreenScript : MonoBehaviour
{

    public static FriendsScreenScript instance;
    public GameObject connectContainer;
    public GameObject disconnectButton;

    bool isPopulated;
    void Awake()
    {
        instance = this;
    }
	// Use this for initialization
	void Start () 
    {
        disconnectButton.SetActive(false);
	}

    internal void ConnectButtonClicked()
    {
        if(FaceBookActivities.CanMakePost())
            OnFaceBookLoginSuccess();
        else
            FaceBookActivities.instance.LoginToFaceBook();
    }
    internal void OnFaceBookLoginSuccess()
    {
        // isPopulated lets the leaderboard request run only once per connection, and
        // DisconnectButtonClicked resets it.
        if(isPopulated)
            return;

        // The connect container is hidden by scaling it to zero, and disconnecting restores it to
        // scale one.
        connectContainer.transform.localScale = Vector3.zero;
        disconnectButton.SetActive(true);

        FaceBookLeaderBoard.instance.GetLeaderBoard();
        isPopulated = true;
    }
    void DisconnectButtonClicked()
    {
        FaceBookFriends.faceBookFriendList = null;
        FacebookFriendsPanelScript.instance.ClearScrollList();

        connectContainer.transform.localScale = Vector3.one;
        disconnectButton.SetActive(false);
        isPopulated = false;

        if (FaceBookActivities.isSessionValid())
            FaceBookActivities.LogOut();
        else
            print("Already Disconnected");
    }
}
