/*
 * Handles the car's triggers. Hitting an Enemy kills that zombie for coins and mission credit, and
 * touching a Fule pickup refills the fuel meter.
 */
using UnityEngine;

public class CarTriggerDetector : MonoBehaviour {
	Vector3 shiftPos;
	// Use this for initialization
	void Start () {
		shiftPos = Vector3.zero;
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "Enemy"){	
			ZombieManager.instance.DestroyZombieParts(other.gameObject.name , other.transform.position); 
			Instantiate(GamePrefabs.instance.zombieBloodPfx , other.transform.position , Quaternion.identity);
			CoinParticalManager.instance.GetCoinParticle(other.transform.position) ;
			// The zombie is deactivated, not destroyed, after its parts, blood and coin effects
			// are spawned at its position.
			other.gameObject.SetActive(false);
			Game.noOfCoinsLeft += GameConstants.zombieCoinEarned;
			MissionsScript.instance.OnCoinsCollected() ;
			GameManger.zombieKilled ++;
			GUIManager.instance.zombieText.text = GameManger.zombieKilled.ToString() ;
			int index = Random.Range(0,SoundFxManager.instance.zombieKillSounds.Length);
			SoundFxManager.instance.zombieKillSounds[index].Play();
			MissionsScript.instance.OnZombieKilled(ZombieKilledWith.Car);
		}
		else if(other.gameObject.tag == "Fule"){ 	
			if(Game.gameState == Game.GameState.Over){
				return ;
			}
			SoundFxManager.instance.fuleGrabSound.Play();
			FuleMeterScript.instance.currentFuelAmount += GameConstants.fuelPowerAmount ;
			// Fuel is capped at maxCapacity. Removing the BoxCollider stops this pickup from
			// triggering again while it flies to the car.
			FuleMeterScript.instance.currentFuelAmount = Mathf.Min(FuleMeterScript.instance.maxCapacity , FuleMeterScript.instance.currentFuelAmount );
			Destroy(other.GetComponent<BoxCollider>());
			other.GetComponent<FuleScript>().StartFuleMovement();
			MissionsScript.instance.OnFuelCollected();
		}
	}
}
