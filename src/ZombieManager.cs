using UnityEngine;
using System.Collections.Generic;

public class ZombieManager : MonoBehaviour {
	public static ZombieManager instance ;
	List<GameObject> zombiePool = new List<GameObject>();
	
	void Awake(){
		instance = this ;
	}
	
	/// <summary>
	/// Reuses a zombie that has been retired and drops it again, or makes a new one.
	/// </summary>
	internal void InstantiateZombie(Vector3 position) {
		for (int i = 0; i < zombiePool.Count; i++) {
			if(! zombiePool[i].activeSelf){
				zombiePool[i].transform.position = position ;
				zombiePool[i].SetActive(true);
				zombiePool[i].GetComponent<ZombieMovement>().SetSpwanPoint();
				return ;
			}
		}
		int index = Random.Range(0 , GamePrefabs.instance.zombiePrefabs.Length);
		zombiePool.Add((GameObject)Instantiate(GamePrefabs.instance.zombiePrefabs[index] , position , Quaternion.identity));
	}
	
	/// <summary>
	/// The parts prefab has the index of the zombie prefab whose name the zombie carries.
	/// </summary>
	internal void DestroyZombieParts(string zombieName , Vector3 position) {
		for (int i = 0; i < GamePrefabs.instance.zombiePrefabs.Length; i++) {
			if(zombieName.StartsWith(GamePrefabs.instance.zombiePrefabs[i].name)){
				GameObject parts = (GameObject)Instantiate(GamePrefabs.instance.destroyeZombiePrefeb[i] , position , Quaternion.identity);
				Destroy(parts , 2f);
				return ;
			}
		}
	}
}
