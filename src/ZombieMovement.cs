/*
 * Stands a zombie on the ground when it starts, and deactivates it once the camera is 120 units
 * past it. When a bullet hits it, the bullet is destroyed. It then spawns effects, adds coins,
 * counts the kill, plays a sound, reports to the missions and awards points.
 */
using UnityEngine;

public class ZombieMovement : MonoBehaviour {
	/// <summary>
	/// Each zombie's Awake overwrites this, so it refers to the last zombie to awake.
	/// </summary>
	public static ZombieMovement instance ;
	private Transform myTransform ;
	private CharacterController zombieEnemy ;
	private RaycastHit hit ;
	public float speed = 5f;
	private float gravity = 150f;
	private Vector3 moveDirection = Vector3.zero;
	public LayerMask mask;
	
	void Awake() {
		instance = this ;
	}
	
	// Use this for initialization
	void Start () {
		myTransform = transform ;
		SetSpwanPoint();
		InvokeRepeating("DestroyZombieGo" , 1f , 0.2f) ;
	}
	
	private void DestroyZombieGo() {
		if(Camera.main.transform.position.x - 120f  > transform.position.x){
			gameObject.SetActive(false);
		}
	}
	
	internal void SetSpwanPoint() {
		myTransform = transform ;
		Vector3 targetPos = myTransform.position ;
		RaycastHit destHit ;
		// Casts down up to 3000 units against mask. On a hit, the zombie stands on the hit point
		// with its up axis along the surface normal.
		if (Physics.Raycast(myTransform.position, Vector3.down, out destHit, 3000f, mask)) {
			Quaternion targetRotation = Quaternion.LookRotation(myTransform.forward, destHit.normal);
			myTransform.rotation = targetRotation;
			myTransform.position = destHit.point ;
		}
		// With no hit, the zombie stays where it was and gets no offset.
		if (!destHit.collider) return;
		// When the normal's x is 0, y/x is infinite and Atan gives ±90 degrees, which is the
		// flat-ground case.
		float angle = Mathf.Atan(destHit.normal.y / destHit.normal.x);
		int sign = 1;
		if (Mathf.Rad2Deg * angle < 0f) {
			sign = -1;
		}
		// The sign keeps the offset on the normal's side. For normal (0.6, 0.8), the angle is 53°,
		// giving (4.2, 5.6). For (-0.6, 0.8), the angle is -53° and the sign is -1, giving (-4.2,
		// 5.6). On flat ground the offset is (0, 7).
		float y = Mathf.Sin(angle) * 7f * sign ;
		float x = Mathf.Cos(angle) * 7f * sign ;
		myTransform.position += new Vector3(x, y , 0f) ;
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Bullet") {
			Destroy(other.gameObject);
			ZombieManager.instance.DestroyZombieParts(gameObject.name ,transform.position);
			Instantiate(GamePrefabs.instance.zombieBloodPfx, transform.position + new Vector3(10f , 0f , 0f), Quaternion.identity);
			CoinParticalManager.instance.GetCoinParticle(other.transform.position + new Vector3(10 , 0f , 0f)) ;
			GameManger.zombieKilled ++;
			GUIManager.instance.zombieText.text = GameManger.zombieKilled.ToString() ;
			Game.noOfCoinsLeft += GameConstants.zombieCoinEarned;
			MissionsScript.instance.OnCoinsCollected() ;
			gameObject.SetActive(false);
			int index = Random.Range(0,SoundFxManager.instance.zombieKillSounds.Length);
			SoundFxManager.instance.zombieKillSounds[index].Play();
			MissionsScript.instance.OnZombieKilled(ZombieKilledWith.Bullet);
			// Points are 25 plus 25 per multiplier step, and four times that while the car is
			// airborne. For example, multiplier 1 gives 50, or 200 in the air.
			int pointToEarn = 25 + GameManger.multiplier * 25;
			if( ! CarScript.instance.isGrounded){
				pointToEarn *= 4 ;
			}
			GUIManager.instance.ShowPointText(transform.position + new Vector3(0f, 5f ,0f) , pointToEarn);
			GameManger.flipScore += pointToEarn ;
		}
	}
}
