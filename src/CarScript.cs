/*
 * Holds the car's shared tuning and state, tracks its ground contact and height, counts flips,
 * starts the run and fires the gun. FixedUpdate measures height with a downward ray and adds up
 * air rotation into flips, which it reports to the missions. The collision callbacks set the front
 * and back touch flags read by CarMovements and CenterOfMassShift. A top-collider hit on a
 * platform ends the game.
 */
using UnityEngine;

public class CarScript : MonoBehaviour {
	public static CarScript instance;
	internal Transform myTransform ;
	public WheelCollider colliderFront ;
	public WheelCollider colliderBack ;
	public float enginePower = 40f ;
	public float breakPower = 5f ;
	public float maxVelocity = 50f ;
	public Transform pistolTransform ;
	public Transform centerOFMass ;
	public float rotationSpeed = 5f;
	public float maximumAngularVelocity = 4;
	internal int rotationEnablingHeight = 20 ; 
	public bool isGrounded ;
	public float heightAboveGround ;
	Rigidbody myRigidbody ;
	public GameObject bulletPrebeb; 
	public float currentVelocity;
	internal int noOffFlip ;
	public GameObject boostImage ;
	public TextMesh pointText ;
	bool isReloading ;
	public bool backTouched ;
	public bool frontTouched ;
	public LayerMask mask ;
	float lastZRotation , turnInAir ;
	int flipsInJump ;
	
	void Awake () {
		pointText.transform.localScale = Vector3.zero ;
		instance = this ;
		myRigidbody = rigidbody ;
		myTransform = transform ;
	}
	
	void Start () {
		myRigidbody.centerOfMass = centerOFMass.localPosition ;
		myRigidbody.maxAngularVelocity = maximumAngularVelocity ;
		// The marker is destroyed after one second. CenterOfMassShift reads its local position in
		// Start, so that read must come within that second.
		Destroy(centerOFMass.gameObject , 1);
		InvokeRepeating("CheckForBoost" , 0f , 0.1f) ;
	}
	
	/// <summary>
	/// Runs every 0.1 s and shows the boost image from a height of 50 upward.
	/// </summary>
	private void CheckForBoost() {
		if(heightAboveGround < 50 ){
			boostImage.SetActive(false);
		}
		else{
			boostImage.SetActive(true);
		}
	}
	
	/// <summary>
	/// The height is measured down to the ground layer. Each full turn in the air is a flip, single,
	/// double or triple by its count in that jump.
	/// </summary>
	void FixedUpdate () {
		RaycastHit groundHit ;
		if(Physics.Raycast(myTransform.position , Vector3.down , out groundHit , Mathf.Infinity , mask)){
			heightAboveGround = groundHit.distance ;
		}
		isGrounded = backTouched || frontTouched ;
		float zRotation = myTransform.eulerAngles.z ;
		// DeltaAngle gives the signed short step, so going from 350 to 10 degrees adds +20, not
		// -340. The sum counts turns in either direction.
		turnInAir += Mathf.DeltaAngle(lastZRotation , zRotation) ;
		lastZRotation = zRotation ;
		if(isGrounded){
			turnInAir = 0 ;
			flipsInJump = 0 ;
		}
		else if(Mathf.Abs(turnInAir) >= 360){
			turnInAir = 0 ;
			flipsInJump ++ ;
			GameManger.flipsCount ++ ;
			SoundFxManager.instance.flipSound.Play();
			MissionsScript.instance.OnFlipPerformed((FlipType)Mathf.Min(flipsInJump - 1 , 2));
		}
	}
	
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			// A click below 80% of the screen height (3.2/4) starts the run, and only from the
			// Start state.
			if(Input.mousePosition.y < Screen.height * 3.2f /4 ){
				if(Game.gameState == Game.GameState.Start){
					Game.gameState = Game.GameState.Playing;
					StartMovement();
					
				}
			}
		}
		if(Game.gameState == Game.GameState.Playing){
			foreach(Touch touch in Input.touches){
				if(touch.phase == TouchPhase.Began){
					// Touches between a quarter and 80% of the height fire the gun, at most once
					// per reload. EnableGun clears the flag after GameManger.reloadingTime
					// seconds.
					if(touch.position.y > Screen.height/4f  && touch.position.y < Screen.height * 3.2f /4){
						if(! isReloading){
							isReloading = true ;
							SoundFxManager.instance.bulletFireSound.Play();
							GUIManager.instance.reloadingText.SetActive(true);
							instance.FireBullet();
							Invoke("EnableGun" ,GameManger.reloadingTime);
						}
					}
				}
			}
		}
	}
	
	internal void StartMovement() {
		myRigidbody.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY ;
	}
	
	private void EnableGun () {
		GUIManager.instance.reloadingText.SetActive(false);
		isReloading = false ;
	}
	
	internal void FireBullet(){
		MissionsScript.instance.OnBulletShot();
		Instantiate(bulletPrebeb , pistolTransform.position , pistolTransform.rotation) ;
	}
	
	/// <summary>
	/// The end of any collision clears both flags. OnCollisionStay sets them again each step for
	/// colliders still in contact.
	/// </summary>
	void OnCollisionExit(Collision other) {
		backTouched = false ;
		frontTouched = false 	;
	}
	internal bool IsBothTireGrounded () {
		if(backTouched && frontTouched){
			return true ;
		}
		return false ;
	}
	
	void OnCollisionStay (Collision other) {
		if(Game.gameState != Game.GameState.Playing){
			return ;
		}
		for (int i = 0; i < other.contacts.Length; i++) {
			if(other.contacts[i].thisCollider.name == "Collider Back"){
				backTouched = true ;
			} 
			else if(other.contacts[i].thisCollider.name == "Collider Front"){
				frontTouched = true ;
			}
		}
		// A platform contact on the top collider ends the game. The state becomes Over, so the
		// check at the top blocks repeats on later calls.
		if (other.gameObject.CompareTag("Platform")) {
			for (int i = 0; i < other.contacts.Length; i++) {
				if(other.contacts[i].thisCollider.name == "Top Collider"){
					SoundFxManager.instance.carCrashedScound.Play();
					Game.gameState = Game.GameState.Over ;
					GameManger.instance.GameIsOver();
					GameManger.instance.DisableCar();
					Instantiate(GamePrefabs.instance.carBlastPrefeb , transform.position , Quaternion.identity) ;
					GUIEffects.instance.ShowCrashedImage();
					break ;
				}
			}
		}
	}
	
	/// <summary>
	/// Stops the running tween and grows the text from zero over 1 s. It also resets the hide
	/// timer, so a new score stays shown for another second.
	/// </summary>
	internal void ShowPointText (int point) {
		iTween.Stop(pointText.gameObject);
		pointText.text = "+ " + point.ToString() ;
		pointText.transform.localScale = Vector3.zero;
		iTween.ScaleTo(pointText.gameObject , Vector3.one , 1f) ;
		CancelInvoke("HideText") ;
		Invoke("HideText" , 1f);
	}
	
	void HideText() {
		iTween.ScaleTo(pointText.gameObject ,Vector3.zero , 1f );
	}
}
