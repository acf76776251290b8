/*
 * Holds a platform's marker points and spawns its zombies.
 */
using UnityEngine;

public class Platform : MonoBehaviour {
	public Transform endPoint ;
	public Transform nextPlatformGemPoint ;
	public Transform destroyPoint ;
	Vector3 fuleSpawnPoint ;
	bool generate ;
	public Transform[] zombiePositions;
	
	private Vector3 tempFulePos;
	
	// Use this for initialization
	void Start () {
		// The destroy point sits 150 past the end point, and the next-platform point sits 150
		// before it.
		destroyPoint.position = endPoint.position  +new Vector3(150 , 0 ,0);
		nextPlatformGemPoint.position = endPoint.position - new Vector3(150 , 0, 0);
		tempFulePos = new Vector3(0 ,5 , 0);
	}
	
	internal void GenerateZombies(){
		// Spawns two groups of 2 to 4 zombies, spaced 20 to 24 apart. Each group starts 50 to 99
		// past the platform, the second 200 further on. They spawn 250 up for SetSpwanPoint to
		// drop onto the ground.
		for (int i = 0; i < 2; i++) {
			int count = Random.Range(2,5);
			Vector3 platformPos = transform.position;
			float xBasePos = platformPos.x + Random.Range(50 , 100) + i * 200;
			float yBasePos = platformPos.y + 250;
			float zombieGap = Random.Range(20 , 25);
			for (int j = 0; j < count; j++) {
				ZombieManager.instance.InstantiateZombie(new Vector3(xBasePos + zombieGap * j , yBasePos , 0));
			}
		}
	}
}
