// Stands in for the rest of the Google Play Games plug-in that src/GooglePlayGames/ names: the client
// interface, the editor's dummy client (does nothing, reports failure) and the Android client (signs in,
// keeps each leaderboard's best submitted score and prints it).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames.BasicApi
{
	public interface IPlayGamesClient
	{
		void Authenticate(Action<bool> callback, bool silent);
		void SubmitScore(string leaderboardId, long score, Action<bool> callback);
	}

	public class DummyClient : IPlayGamesClient
	{
		public void Authenticate(Action<bool> callback, bool silent) => callback?.Invoke(false);
		public void SubmitScore(string leaderboardId, long score, Action<bool> callback) => callback?.Invoke(false);
	}
}

namespace GooglePlayGames.Android
{
	public class AndroidClient : BasicApi.IPlayGamesClient
	{
		bool signedIn;
		readonly Dictionary<string, long> best = new Dictionary<string, long>();

		public void Authenticate(Action<bool> callback, bool silent)
		{
			signedIn = true;
			callback?.Invoke(true);
		}

		public void SubmitScore(string leaderboardId, long score, Action<bool> callback)
		{
			if (signedIn)
			{
				best[leaderboardId] = Math.Max(score, best.GetValueOrDefault(leaderboardId));
				Debug.Log("Play Games: score " + score + " submitted to " + leaderboardId + ", best " + best[leaderboardId]);
			}
			callback?.Invoke(signedIn);
		}
	}
}
