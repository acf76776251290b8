/*
 * Spawns the coin effect from GamePrefabs at a position and destroys that copy one second later.
 */
using UnityEngine;

public class CoinParticalManager : MonoBehaviour {
	public static CoinParticalManager instance ;
	
	void Awake(){
		instance = this ;
	}
	
	internal void GetCoinParticle(Vector3 position) {
		GameObject coins = (GameObject)Instantiate(GamePrefabs.instance.coinPfx , position , Quaternion.identity);
		Destroy(coins , 1f);
	}
}
