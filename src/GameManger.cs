/*
 * Creates the selected car, resets the per-run counters and ends the run. Start instantiates the
 * car at (0, 15, 0) and puts the game in the Start state. GameIsOver is called on a crash or an
 * empty tank. It stops input and fuel use, saves the best score, shows the game-over screen and
 * submits the score.
 */
using UnityEngine;

public class GameManger : MonoBehaviour {
	public static GameManger instance;
	public GameObject[] carPrefabs ;
	public static int currentCarIndex ;
	internal int totalPreviousCoin = 0;
	internal int previousHighScore = 0 ;
	public static int totalScore = 0;
	public static int flipScore = 0;
	public static int zombieKilled = 0;
	public static int flipsCount = 0 ;
	public static int coinsEarned = 0;
	public static int multiplier;
	
	private GameObject myCar ;
	public static float reloadingTime = 0.5f;
	
	void Awake(){
		instance = this ;
	}
	
	// Use this for initialization
	void Start () {
		myCar = Instantiate(carPrefabs[Game.currentCarIndex] , new Vector3(0 , 15 , 0) , Quaternion.identity) as GameObject ;
		totalScore = 0 ;
		zombieKilled = 0 ;
		flipsCount = 0 ;
		flipScore = 0 ;
		coinsEarned = 0 ;	
		reloadingTime = GameConstants.reloadingTime[Game.currentCarIndex];
		totalPreviousCoin = Game.noOfCoinsLeft ;
		previousHighScore = Game.bestScore;
		Game.gameState = Game.GameState.Start ;
		// Integer division: 5 completed missions give 1 + 2 = 3.
		multiplier = 1 + (Game.noOfMissionsCompleted / 2);
	}
	
	internal void StartGame() {
		Game.gameState = Game.GameState.Playing ;
	}
	
	internal void GameIsOver() {
		Game.gameState = Game.GameState.Over ;
		flipsCount /= 2 ;		
		CarMovements.instance.OnNoTouch();
		// A best score of 0 is replaced by this run's total; otherwise the Max below keeps the
		// higher of the two.
		if(Game.bestScore == 0){
			Game.bestScore = totalScore ;
		}		
		Game.bestScore = Mathf.Max(Game.bestScore , totalScore);	
		Game.SaveGameSettings();	
		FuleMeterScript.instance.CancleFuelComsumption();
		GUIManager.instance.Invoke("ShowGameOverScreen" , 0f);
		GooglePlayScript.SubmitScore() ;
	}
	
	internal void DisableCar() {
		myCar.SetActive(false);
		myCar.transform.localEulerAngles = Vector3.zero ;
		myCar.rigidbody.velocity = Vector3.zero;
		myCar.rigidbody.angularVelocity = Vector3.zero;
	}
	
	private void EbableCar(){
		Game.gameState = Game.GameState.Playing ;
		myCar.SetActive(true);
	}
	
	internal Vector2 MainCameraPointToGUICamera(Vector2 point ) {
		return point ;
	}
}
