/*
 * Submits Game.bestScore to leaderboardID. The Play Games client is created on first use and kept
 * in a static field, and each call authenticates with the flag true, submitting only if sign-in
 * succeeds.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class GooglePlayScript : MonoBehaviour
{
	public static string leaderboardID = "YOUR_LEADERBOARD_ID";
	static IPlayGamesClient client;

	internal static void SubmitScore()
	{
		if (client == null)
			client = PlayGamesClientFactory.GetPlatformPlayGamesClient();
		client.Authenticate((bool signedIn) => {
			if (signedIn)
				client.SubmitScore(leaderboardID, Game.bestScore, (bool submitted) => print("Score Submitted : " + submitted));
		}, true);
	}
}
