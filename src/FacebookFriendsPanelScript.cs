/*
 * Fills a scroll list with one item per entry in FaceBookLeaderBoard.playersList, adding items on
 * a coroutine spaced 0.1 seconds apart after clearing both lists. Awake sets a static instance so
 * other scripts can call PopulateScrollList and ClearScrollList, and populating holds the running
 * fill so that a clear or a new fill can stop it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FacebookFriendsPanelScript : MonoBehaviour
{
    public static FacebookFriendsPanelScript instance;
    public bool showOnlyPlaying;

    public GameObject itemPrefab;
    public UIScrollList scrollListPlaying;
    public UIScrollList scrollListNotPlaying;

    AudioSource buttonAudio;

    internal ArrayList playingArrayList;
    ArrayList faceBookFriendList;

    int  totalNoOfFriends;
    int count;
    Coroutine populating;

    void Awake()
    {
        instance = this;
    }
	// Use this for initialization
	void Start () {
	    // With showOnlyPlaying set, the playing list is centred horizontally and the not-playing
	    // list is parked far off screen.
	    if(showOnlyPlaying)
        {
            scrollListPlaying.transform.localPosition = new Vector3(0, scrollListPlaying.transform.localPosition.y, scrollListPlaying.transform.localPosition.z);
            scrollListNotPlaying.transform.position = new Vector3(1000, 1000, 1000);
        }
	}
	
    public void PopulateScrollList()
    {
        // With no leaderboard data there is nothing to show, so no coroutine starts and the
        // current items stay.
        if (FaceBookLeaderBoard.playersList == null)
            return;

            populating = StartCoroutine(_PopulateScrollList());
    }
    IEnumerator _PopulateScrollList()
    {
        faceBookFriendList = FaceBookLeaderBoard.playersList;

        totalNoOfFriends = faceBookFriendList.Count;
	        // StartCoroutine runs this body up to its first yield before it returns, so at this
	        // point populating still holds the previous fill, and that is the one this call stops.
	        ClearScrollList();
            yield return new WaitForSeconds(0.1f);
            for (int i = 0; i < faceBookFriendList.Count;i++ )
            {
                UIListItem newItem = (UIListItem)scrollListPlaying.CreateItem(itemPrefab, "Level 1");
                FBfriendItem playerItem = newItem.gameObject.GetComponent<FBfriendItem>();
                // Each entry is cast to FaceBookUser, so an entry of any other type throws here.
                playerItem.ApplySettings((FaceBookUser)faceBookFriendList[i]);
                yield return new WaitForSeconds(0.1f);
             
            }
    }

	void AddEmptyPlayers()
	{
		
		// The loop runs once and creates one off-screen placeholder item with id "-1" and the
		// label "Add Friend".
		for(int i=0;i<1;i++)
		{
			GameObject itemObj = (GameObject)Instantiate(itemPrefab);
			itemObj.transform.position = new Vector3(1000,1000,1000);
			
			FBfriendItem itemScript = itemObj.GetComponent<FBfriendItem>();
			itemScript.ApplySettings(new FaceBookUser("-1","Add Friend",-1));
		}
	}
    void AddMe()
    {
		GameObject itemObj = (GameObject)Instantiate(itemPrefab);
		itemObj.transform.position = new Vector3(1000,1000,1000);
    }
    internal void ClearScrollList()
    {
        if (populating != null)
            StopCoroutine(populating);
        if (GameObject.Find("P31CoroutineSurrogate"))
            Destroy(GameObject.Find("P31CoroutineSurrogate"));
        if (playingArrayList != null)
            for (int i = 0; i < playingArrayList.Count; i++)
                if ((FBfriendItem)playingArrayList[i])
                    Destroy(((FBfriendItem)playingArrayList[i]).gameObject);

        scrollListNotPlaying.ClearList(true);
        scrollListPlaying.ClearList(true);
    }
}
