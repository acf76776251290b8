/*
 * Keeps a pool with one inactive instance per platform prefab. When the next platform is
 * requested, it places a random inactive one there and fills it with zombies. Start places the
 * first platform at (-80, 0, 0).
 */
using UnityEngine;
public class PlatFormManager : MonoBehaviour {
	public static PlatFormManager instance ;
	
	public GameObject[] platformPrefabs ;
	GameObject[] platformArray ;
	public int currentPlatformIndex = 0;
	Platform platformScriptReff ;
	bool fuleGenerated = false ;
	int prevValue = 0 , currentValue ;

	void Awake(){
		instance = this ;
	}
	
	// Use this for initialization
	void Start () {
		platformArray = new GameObject[platformPrefabs.Length];
		prevValue = 0;
		CreatePlatformPool();
		platformArray[0].SetActive(true);
		platformArray[0].transform.position = new Vector3(-80 , 0 , 0f);
	}
	
	private void CreatePlatformPool() {
		//platform generation
		for (int i = 0; i < platformPrefabs.Length; i++) {
			// Each instance is parked far away until GetPlatform places it.
			platformArray[i] = (GameObject)Instantiate(platformPrefabs[i] , new Vector3(-1000 , 1000 , 1000) , Quaternion.identity);
			platformArray[i].SetActive(false);
		}
	}
	
	internal void GetPlatform(Vector3 pos) {
		int index = Random.Range(0,platformArray.Length);
		int rerolls = 0;
		// Draws again while the picked platform is active, up to 50 extra draws. After that it
		// uses the last draw even if that platform is active.
		while(platformArray[index].activeSelf){
			index = Random.Range(0,platformArray.Length);
			rerolls++;
			if(rerolls > 50){
				Debug.LogError("Bad Code");
				break;
			}
		}
		platformArray[index].SetActive(true);
		platformArray[index].transform.position = pos;
		platformScriptReff = platformArray[index].GetComponent<Platform>();
		platformScriptReff.GenerateZombies();
		currentPlatformIndex = index ;
	}
}
