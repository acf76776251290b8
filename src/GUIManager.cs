/*
 * Drives the in-game HUD. Awake publishes the instance, Start hides the reloading, game over and
 * achievement elements, and Update rewrites score and coins each frame, but only while the game
 * state is Playing. Update is also where GameManger.totalScore is computed, and the missions read
 * that value. Achievements stay visible for two seconds, and the game over screen is filled from
 * GameManger and MissionsScript.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour {
	public static GUIManager instance ;
	public GameObject reloadingText ;
	public TextMesh zombieText ;
	public TextMesh scoreText ;
	public TextMesh coinText ;
	public TextMesh multiplierText ;
	public TextMesh achievementText ;
	public GameObject gameOverScreen ;
	public TextMesh finalScoreText ;
	public TextMesh bestScoreText ;
	public GameObject newBestImage ;
	public TextMesh coinsEarnedText ;
	public TextMesh[] missionTexts ;
	public GameObject[] missionDoneImages ;
	
	void Awake(){
		instance = this ;
	}
	
	void Start () {
		reloadingText.SetActive(false);
		gameOverScreen.SetActive(false);
		achievementText.gameObject.SetActive(false);
		zombieText.text = "0" ;
		UpdateMultiplierText();
	}
	
	void Update () {
		if(Game.gameState != Game.GameState.Playing){
			return ;
		}
		// The car starts at x = 0, so its x is the distance driven.
		GameManger.totalScore = (int)CarScript.instance.transform.position.x + GameManger.flipScore ;
		scoreText.text = GameManger.totalScore.ToString();
		coinText.text = Game.noOfCoinsLeft.ToString();
	}
	
	internal void UpdateMultiplierText() {
		// Integer division: 0 or 1 completed missions give x1, 2 or 3 give x2, and 4 gives x3.
		GameManger.multiplier = 1 + (Game.noOfMissionsCompleted / 2);
		multiplierText.text = "x" + GameManger.multiplier.ToString();
	}
	
	void ShowGameOverScreen() {
		// Coins earned are the current total minus GameManger.instance.totalPreviousCoin.
		GameManger.coinsEarned = Game.noOfCoinsLeft - GameManger.instance.totalPreviousCoin ;
		gameOverScreen.SetActive(true);
		finalScoreText.text = GameManger.totalScore.ToString();
		bestScoreText.text = Game.bestScore.ToString();
		newBestImage.SetActive(GameManger.totalScore > GameManger.instance.previousHighScore);
		coinsEarnedText.text = GameManger.coinsEarned.ToString();
		// The loop follows missionTexts, so missionDoneImages needs at least as many entries.
		for (int i = 0; i < missionTexts.Length; i++) {
			missionTexts[i].text = Game.GetFormattedString(MissionsScript.instance.GetMissionString(i) , 25);
			missionDoneImages[i].SetActive(MissionsScript.instance.GetMissionStatus(i) == 1);
		}
	}
	
	internal void ShowAchievement(string text) {
		SoundFxManager.instance.missionCompleteSound.Play();
		achievementText.text = text ;
		achievementText.gameObject.SetActive(true);
		// Cancelling first restarts the timer, so a second achievement stays up for a full two
		// seconds from when it was shown.
		CancelInvoke("HideAchievement");
		Invoke("HideAchievement" , 2f);
	}
	
	void HideAchievement() {
		achievementText.gameObject.SetActive(false);
	}
	
	internal void ShowPointText(Vector3 position , int points) {
		// The point text prefab must carry a TextMesh; each copy is removed after one second.
		GameObject pointText = (GameObject)Instantiate(GamePrefabs.instance.pointTextPrefab , position , Quaternion.identity);
		pointText.GetComponent<TextMesh>().text = "+ " + points.ToString();
		Destroy(pointText , 1f);
	}
}
