/*
 * Requests the next platform at this platform's End Point once the camera passes this marker.
 */
using UnityEngine;

public class GeneratePlatForm : MonoBehaviour {
	bool createPlatform ;
	
	void OnEnable () {
		CancelInvoke("PlaceNextPlatform");
		InvokeRepeating("PlaceNextPlatform" , 1f , 0.2f);
		// Reset on each enable, so a reused pooled platform can request again. Polling stops after
		// one request or once the parent is inactive.
		createPlatform = false ;
	}
	
	private void PlaceNextPlatform() {
		if( ! transform.parent.gameObject.activeSelf ){
			CancelInvoke("PlaceNextPlatform");
			return;
		}
		if (Camera.main.transform.position.x > transform.position.x && ! createPlatform ){
			PlatFormManager.instance.GetPlatform(transform.root.FindChild("End Point").position) ;
			CancelInvoke("PlaceNextPlatform");
			createPlatform = true ;
		}
	}
}
