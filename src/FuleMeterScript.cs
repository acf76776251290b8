/*
 * Drains fuel on a timer during play and shows it on a slider. It ends the game once fuel is empty
 * and the car is nearly stopped.
 */
using UnityEngine;

public class FuleMeterScript : MonoBehaviour {
	public static FuleMeterScript instance ;
	public UISlider mySlider;
	internal float maxCapacity ;
	internal int divider ;
	internal float currentFuelAmount ;
	float rateOfCousumtion = 1;
	float frequency = 0.2f;

	void Awake(){
		instance = this ;
		InvokeRepeating("ConsumeFuel" , 1f ,frequency);
		// Fuel taken per tick is 0.2 / 1 = 0.2, five times a second, which is one unit per second.
		rateOfCousumtion = frequency / rateOfCousumtion ;
		InvokeRepeating("CheckForGameOver" , 1f , 1f) ;
	}
	// Use this for initialization
	void Start () {
		maxCapacity = GameConstants.maxCapacity[Game.currentCarIndex ];
		currentFuelAmount = maxCapacity;

	}
	
	internal void CancleFuelComsumption(){
		CancelInvoke("ConsumeFuel");
	}
	
	private void CheckForGameOver() {
		if(Game.gameState == Game.GameState.Over){
			return ;
		}
		// Checked once a second. An empty tank alone does not end the run while the speed is 10 or
		// more.
		if(currentFuelAmount <= 0 && CarScript.instance.currentVelocity < 10){
			GameManger.instance.GameIsOver();
		}
	}
	
	void ConsumeFuel () {
		if(Game.gameState != Game.GameState.Playing){
			return ;
		}
		currentFuelAmount -= rateOfCousumtion ;
		currentFuelAmount = Mathf.Max(0, currentFuelAmount) ;
		float currentFuelPercent = currentFuelAmount / maxCapacity ;
		mySlider.Value = currentFuelPercent ;
	}
}
