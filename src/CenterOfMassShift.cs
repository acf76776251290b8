/*
 * Shifts the car's center of mass by height and awards flip points on landing.
 */
using UnityEngine;

public class CenterOfMassShift : MonoBehaviour {
	int rotationEnablingHeight;
	Vector3 COMInitialPos ;
	bool playLandingSound ;
	int lastFlipCount ;
	
	void Start () {
		rotationEnablingHeight = CarScript.instance.rotationEnablingHeight ;
		COMInitialPos =  CarScript.instance.centerOFMass.transform.localPosition ;
	}
	
	void FixedUpdate () {
		if(CarScript.instance.heightAboveGround < 12 ){
			CarScript.instance.rigidbody.centerOfMass = COMInitialPos ;
		}
		else{
			// From a height of 12 up, the center of mass loses its y and z offsets.
			CarScript.instance.rigidbody.centerOfMass = new Vector3(COMInitialPos.x , 0 , 0);
		}
		// Arming needs a climb above rotationEnablingHeight, so small bumps give no landing sound
		// or score.
		if(CarScript.instance.heightAboveGround > CarScript.instance.rotationEnablingHeight && ! playLandingSound){
			playLandingSound = true ;
		}
		if(CarScript.instance.isGrounded){
			PlayCarLandingSound();
		}
	}
	
	internal void PlayCarLandingSound() {
		if(! playLandingSound){
			return;
		}
		SoundFxManager.instance.carLandingScound.Play();
		playLandingSound = false ;
		int  flipCurrentCount = GameManger.flipsCount - lastFlipCount ;
		// Flips since the last scoring, times 250, times 0.4 of the multiplier. For example, 2
		// flips give 200 at multiplier 1 and 600 at multiplier 3.
		int score = (int)((flipCurrentCount * 250 ) * (GameManger.multiplier * 0.4f));
		if(flipCurrentCount > 0 ){
			GameManger.flipScore += score ;
			CarScript.instance.ShowPointText(score) ;
			lastFlipCount = GameManger.flipsCount ;
		}
	}
}
