/*
 * Spawns a fuel pickup ahead of the car each time the car has travelled more than
 * GameConstants.fuelGenerationGap since the last spawn.
 */
using UnityEngine;

public class FuelManager : MonoBehaviour {
	private float playerStartXPos ;
	private Transform playerTransform ;
	private int gap ;
	private float lastGenerationPoint = -1 ;
	// Use this for initialization
	void Start () {
		// The car reference is taken after 0.5 s, before the first check at 1 s, because the car
		// is created in GameManger.Start.
		Invoke("GetPlayer" , 0.5f) ;
		gap = GameConstants.fuelGenerationGap ;
		InvokeRepeating("CheckForFuelGeneration" , 1f , 0.5f);
	}
	
	private void GetPlayer () {
		playerStartXPos = CarScript.instance.transform.position.x ;
		playerTransform = CarScript.instance.transform ;
		lastGenerationPoint = playerStartXPos ;
	}
	
	private void CheckForFuelGeneration () {
		if(playerTransform.position.x - lastGenerationPoint > gap){
			// The pickup appears 150 ahead and 250 above the car, and FuleScript then drops it
			// onto the ground.
			Vector3 pos = new Vector3(playerTransform.position.x + 150 , playerTransform.position.y + 250 , 0);
			Instantiate(GamePrefabs.instance.fulePrefeb ,pos , Quaternion.identity);
			lastGenerationPoint =  playerTransform.position.x;
			
		}
	} 
}
