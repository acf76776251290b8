/*
 * Picks the Play Games client by where the code runs: a dummy client inside the Unity editor, and
 * the Android client everywhere else.
 */
namespace GooglePlayGames
{
	internal class PlayGamesClientFactory
    {
		internal static GooglePlayGames.BasicApi.IPlayGamesClient GetPlatformPlayGamesClient()
        {
            if (UnityEngine.Application.isEditor)
            {
                return new GooglePlayGames.BasicApi.DummyClient();
            }
            return new GooglePlayGames.Android.AndroidClient();
        }
    }
}
