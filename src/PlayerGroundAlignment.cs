/*
 * Each physics step, turns the object so its up axis eases toward the normal of the surface below
 * it, while keeping its forward axis.
 */
using UnityEngine;

public class PlayerGroundAlignment : MonoBehaviour {
	Transform myTransform ;
	
	void Awake () {
		myTransform = transform ;
	}
	
	void FixedUpdate () {
		RaycastHit groundHit ;
		if(Physics.Raycast(myTransform.position , -transform.up , out groundHit , 1000f)){
			Quaternion targetRotation = Quaternion.LookRotation(myTransform.forward, groundHit.normal);
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation , targetRotation,10 * Time.smoothDeltaTime);
		}
	}
}
