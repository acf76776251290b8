/*
 * Every 0.2 s, deactivates the parent platform once the camera has passed this point, which
 * returns the platform to PlatFormManager's pool.
 */
using UnityEngine;

public class DestroyePlatform : MonoBehaviour {
	// Use this for initialization
	void Start () {
		InvokeRepeating("DestroyPlatform" , 1f , 0.2f) ;
	}
	
	private void DestroyPlatform() {
		if(Camera.main.transform.position.x > transform.position.x){
			transform.parent.gameObject.SetActive(false);
		}
	}
}
