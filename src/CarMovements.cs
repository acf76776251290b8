/*
 * Turns touches on the bottom third of the screen into driving input, then applies it each physics
 * step. Update calls the right-half or left-half handler, or OnNoTouch when a finger lifts. The
 * handlers set torque direction, rotation direction and damping, and FixedUpdate turns these into
 * wheel motor torque, air rotation torque and speed limits. Tuning values are copied from
 * CarScript.instance in Start, so CarScript must have awoken first.
 */
using UnityEngine;

public class CarMovements : MonoBehaviour {
	//refference to otherScripts;
	internal static CarMovements instance ;
	WheelCollider colliderFront ;
	WheelCollider colliderBack ;
	float enginePower , breakPower , maxVelocity ;
	int rotationEnablingHeight ;
	float rotationSpeed ;
	public float currentVelocity ;
	public int directionOfTorque = 0 ;
	public int currentDirection = 0;
	int directionOfRotation =0 ;
	bool hasStarted ;
	Transform myTransform ;
	int lastInputDirection = 1 ;
	Vector3 tempPos ;
	UIButton breakButton ;
	UIButton speedButton ;
	Rigidbody myRigidBody ;
	/// <summary>
	/// Set when a touch ends or is canceled. While it is set, the next touch seen in Update is
	/// treated like a new press, whatever its phase.
	/// </summary>
	bool fingerJustRemoved ;
	
	/// <summary>
	/// Speed lost per physics step while grounded: 0 while a side is pressed and 0.1 after release.
	/// </summary>
	float damping = 1f ;
	
	void Awake () {
		instance = this ;
		myRigidBody = rigidbody ;
		// Update rewrites only x and y, so this z stays 0 and pins the car to the z = 0 plane.
		tempPos.z = 0 ;
	}
	
	// Use this for initialization
	void Start () {
		breakButton = GameObject.FindGameObjectWithTag("BreakButton").GetComponent<UIButton>();
		speedButton = GameObject.FindGameObjectWithTag("SpeedButton").GetComponent<UIButton>();
		myTransform = transform ;		
		colliderFront = CarScript.instance.colliderFront ;
		colliderBack = CarScript.instance.colliderBack ;
		enginePower = CarScript.instance.enginePower ;
		breakPower = CarScript.instance.breakPower ;
		maxVelocity = CarScript.instance.maxVelocity ;
		rotationSpeed = CarScript.instance.rotationSpeed ;
		rotationEnablingHeight = CarScript.instance.rotationEnablingHeight ;
	}
	
	/// <summary>
	/// Brakes for a reversal. With both tires grounded, velocity is divided by breakPower (default
	/// 5, so 30 becomes 6); in the air, angular velocity is divided by twice that.
	/// </summary>
	void InputDirectionChanged () {
		if(CarScript.instance.IsBothTireGrounded()){
			myRigidBody.velocity /= breakPower ;
		}
		else{
			myRigidBody.angularVelocity /= (breakPower * 2);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Game.gameState != Game.GameState.Playing){
			return ;
		}
		tempPos.x = myTransform.position.x;
		tempPos.y = myTransform.position.y;
		myTransform.position = tempPos;
		foreach(Touch touch in Input.touches){
			if(touch.phase == TouchPhase.Began  || fingerJustRemoved){
				if(touch.position.y <= Screen.height/3f){
					if(touch.position.x >  Screen.width / 2f){
						print("Right Touched");
						OnRightTouch();
					}
					else{
						print("Left Touched");
						OnLeftTouch();
					}
				}
				fingerJustRemoved = false ;
			}
			if(touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended){
				fingerJustRemoved = true ;
				OnNoTouch();
			}
		}
	}
	
	/// <summary>
	/// Clears both directions and turns on coasting damping. The next grounded step that applies
	/// motor torque then sets it to 0.
	/// </summary>
	internal void OnNoTouch() {
		directionOfTorque = 0;
		damping = 0.1f ;
		directionOfRotation = 0 ;
		speedButton.SetControlState(UIButton.CONTROL_STATE.NORMAL);
		breakButton.SetControlState(UIButton.CONTROL_STATE.NORMAL);
	}
	
	private void OnRightTouch() {
		damping = 0 ;
		// Brakes only when switching over from the left side. lastInputDirection survives
		// OnNoTouch, so lifting and pressing right again does not brake.
		if(directionOfTorque != 1){
			if(lastInputDirection != 1){
				InputDirectionChanged();	
			}
			directionOfTorque = 1 ;
			lastInputDirection = 1;
		}
		else{
				if(directionOfRotation != 1){
					InputDirectionChanged();	
				}
		}
		directionOfRotation = 1 ;
		speedButton.SetControlState(UIButton.CONTROL_STATE.PRESSED);
	}
	
	private void OnLeftTouch () {
		damping = 0 ;
		if(directionOfTorque != -1){
			if(lastInputDirection != -1){
				InputDirectionChanged();	
			}
			directionOfTorque = -1 ;
			lastInputDirection = -1 ;
		}
		else{
				if(directionOfRotation != -1){
					InputDirectionChanged();	
				}
		}	
			directionOfRotation =- 1 ;
		breakButton.SetControlState(UIButton.CONTROL_STATE.PRESSED);
	}
	
	void FixedUpdate() {
		if(Game.gameState != Game.GameState.Playing){
			return ;
		}
		CarScript.instance.currentVelocity = myRigidBody.velocity.magnitude;
		// Caps x and y each at maxVelocity, lets negative components through unchanged and zeroes
		// z. The speed stored just above is taken before this cap.
		myRigidBody.velocity = new Vector3(Mathf.Min (maxVelocity ,myRigidBody.velocity.x), Mathf.Min (maxVelocity ,myRigidBody.velocity.y) , 0) ;
		if(myRigidBody.velocity.x > 1 ){
			if(damping != 0 && CarScript.instance.isGrounded){
			myRigidBody.velocity = new Vector3(myRigidBody.velocity.x - damping , myRigidBody.velocity.y , 0) ;
			}
		}
		float zRotation = myTransform.localEulerAngles.z ;
		if(zRotation > 180){
			zRotation = 360 - zRotation ;
		}
		// Above rotationEnablingHeight (20 by default) the player tilts the car, and right input
		// gives negative z torque. Lower down, motor torque is set only while fuel remains and
		// both tires touch; otherwise the wheels keep their last motorTorque.
		if(CarScript.instance.heightAboveGround > rotationEnablingHeight){	
			myRigidBody.AddTorque(new Vector3(0,0 , Time.deltaTime * rotationSpeed * -directionOfRotation),ForceMode.VelocityChange);
		}
		else{
			// Below 12 with only one tire down, a strong impulse turns the car: +z if the front
			// tire touches, -z otherwise. Between 12 and 20 the player gets a tenth of the air
			// torque.
			if(CarScript.instance.heightAboveGround < 12){
				if(! CarScript.instance.IsBothTireGrounded()){
					if(CarScript.instance.frontTouched){
						rigidbody.AddTorque(new Vector3(0,0 , Time.deltaTime * rotationSpeed * 3 * 1), ForceMode.Impulse);
					}
					else{
						rigidbody.AddTorque(new Vector3(0,0 , Time.deltaTime * rotationSpeed * 3  * -1), ForceMode.Impulse);
					}
				}
			}
			else{
				rigidbody.AddTorque(new Vector3(0,0 , Time.deltaTime * rotationSpeed * 0.1f * -directionOfRotation ), ForceMode.VelocityChange);
			}
			if(FuleMeterScript.instance.currentFuelAmount > 0 && CarScript.instance.IsBothTireGrounded()){
				colliderFront.motorTorque = enginePower * directionOfTorque ;
				colliderBack.motorTorque = enginePower * directionOfTorque ;	
			}
		}
	}
}
