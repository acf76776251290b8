/*
 * Controls a fuel pickup. On spawn it is placed 10 units above the ground; once collected it flies
 * to the car. It is destroyed when it reaches the car or falls 100 units behind.
 */
using UnityEngine;

public class FuleScript : MonoBehaviour {
	private Transform myTransform;
	private bool moveFule ;
	private float speed ;
	public LayerMask mask;
	// Use this for initialization
	void Start () {
		myTransform = transform ;
		AlignWithGround();
		moveFule = false ;
		InvokeRepeating("CheckForDestroy" , 1f , 0.2f);
	}
	
	private void CheckForDestroy() {
		if(myTransform.position.x < CarScript.instance.transform.position.x - 100){
			Destroy(gameObject);
		}
	}
	
	void FixedUpdate () {
		if(! moveFule){
			return ;
		}
		// Speed is 50 plus the car's speed, so the pickup can catch a fast car. The distance check
		// uses only x and y.
		speed = 50 + CarScript.instance.currentVelocity;
		myTransform.position = Vector3.MoveTowards(myTransform.position , CarScript.instance.myTransform.position , speed * Time.deltaTime) ;
		if(Vector2.Distance(myTransform.position , CarScript.instance.myTransform.position ) < 5){
			GameObject go = (GameObject)Instantiate(GamePrefabs.instance.fuleCollectPfx ,transform.position , Quaternion.identity);
			go.transform.parent = CarScript.instance.transform;
			go.transform.localPosition = Vector3.zero ;
			Destroy(gameObject) ;
		}
	}
	
	private void AlignWithGround() {
		Vector3 checkUpPos = transform.position ;
		RaycastHit checkHit ;
		// Checks upward first, so a pickup spawned below the surface is lifted onto it, then
		// checks downward.
		if(Physics.Raycast(checkUpPos ,Vector3.up , out checkHit , 500 , mask)){
			transform.position = checkHit.point + new Vector3(0 , 10  ,0 ) ;
		}
		else if(Physics.Raycast(checkUpPos ,- Vector3.up , out checkHit , 500 , mask)){
			transform.position = checkHit.point + new Vector3(0 , 10 ,0 ) ;
		}
	}
	
	internal void StartFuleMovement(){
		moveFule = true ;
	}
}
