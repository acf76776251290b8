/*
 * Drives the main menu scene through typed host commands and checks what shows up: labels read
 * through TextMesh, component state, and lines in the captured output. Each test starts from the
 * fresh device that Play gives. Many tests set Game fields and save them before Host.Start, so the
 * scene picks them up when it loads. They then send messages to named objects and wait for timed
 * effects. Purchases, social logins and ad calls are checked by what they print and by the saved
 * progress they change.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>What the player does in the "Main Menu" scene.</summary>
public class MenuTests : Play
{
	// Friends of the player on the social graph; Cy has never posted a score.
	static void AddFriends(int scoreOfBo)
	{
		FB.AddFriend("2000", "Ann Lee", 500);
		FB.AddFriend("2001", "Bo", scoreOfBo);
		FB.AddFriend("2002", "Cy", -1);
	}

	/// <summary>
	/// Sorting by carIndex makes the array positions match the car indexes, so the lock arrays
	/// below read car by car.
	/// </summary>
	static CarItem[] CarItems() => Object.FindObjectsOfType(typeof(CarItem)).Cast<CarItem>().OrderBy(c => c.carIndex).ToArray();

	[Fact]
	public void TheFaderLoadsTheProgress()
	{
		Game.noOfCoinsLeft = 70;
		Game.SaveGameSettings();
		// Clearing the value in memory means the label can only show 70 if the scene loads the
		// saved progress.
		Game.noOfCoinsLeft = 0;
		Host.Start("Main Menu");
		Assert.Equal("70", Text("Coins"));
	}

	[Fact]
	public void SoundAndMusicTogglesMuteAndAreRemembered()
	{
		AudioSettings.soundStatus = AudioSettings.musicStatus = 1;
		Host.Start("Main Menu");
		Run("send Settings SoundONOFFButtonClicked");
		Assert.Equal(("Sound Off", 1), (Text("Sound Text"), Find("Sound Button").GetComponent<UIStateToggleBtn>().StateNum));
		Assert.True(Find("Button Tap").GetComponent<AudioSource>().mute);
		Assert.False(Find("Music").GetComponent<AudioSource>().mute);
		Run("send Settings MusicONOFFButtonClicked");
		Assert.True(Find("Music").GetComponent<AudioSource>().mute);
		// Reloading the scene checks that both choices were saved, not just kept in memory.
		Run("scene \"Main Menu\"", "wait 0.1");
		Assert.Equal(("Sound Off", "Music Off"), (Text("Sound Text"), Text("Music Text")));
		Assert.Equal(1, Find("Music Button").GetComponent<UIStateToggleBtn>().StateNum);
	}

	[Fact]
	public void TheStoreSellsOnlyWhatIsPaidFor()
	{
		Host.Start("Main Menu");
		// Neither click is paid for, so each one prints a failure and no coins are added.
		Run("send \"Store Screen\" OnCoinPack2ButtonClicked", "send \"Store Screen\" OnCoinPack2ButtonClicked");
		Assert.Equal(2, Regex.Matches(Output, "Alert: Failed !!").Count);
		Assert.Equal(0, Game.noOfCoinsLeft);

		GoogleIAB.PayNextPurchase();
		Run("send \"Store Screen\" OnCoinPack2ButtonClicked");
		// The second pack is index 1 of the purchased amounts, which the next lines expect to be
		// 2500, both in the labels and in the saved prefs.
		Assert.Equal(GameConstants.coinPurchasedAmount[1], Game.noOfCoinsLeft);
		Assert.Equal(("2500", "2500"), (Text("Coins"), Text("Total Coins")));
		Assert.Equal(2500, PlayerPrefs.GetInt("Coins Left"));
		Assert.Contains("Flurry: 2500 coins Purchased", Output);

		GoogleIAB.PayNextPurchase();
		Run("send InAppController PurchaseProduct com.obtazo.hc2.unlockacar");
		// Only the first car is unlocked by default, so one unlock purchase leaves the first two
		// cars without a lock image.
		Assert.Equal(new[] { false, false, true, true, true }, CarItems().Select(c => c.lockImage.activeSelf));
		GoogleIAB.PayNextPurchase();
		Run("send InAppController PurchaseProduct com.obtazo.hc2.unlockallcars");
		Assert.True(Game.IsAllCarUnlocked());
		Assert.DoesNotContain(CarItems(), c => c.lockImage.activeSelf);

		Run("send InAppController InitiateRestoreProduct");
		Assert.Contains("Alert: Restore Successful", Output);
		Run("send \"Main Camera\" MoveCameraTo \"Store Screen\"", "send \"Store Screen\" OnBackButtonClicked");
		// Going back from the store returns the camera to x 0.
		Assert.Equal(0, Camera.main.transform.position.x);
	}

	[Fact]
	public void TheTestPurchaseSwitchIsGoneFromAStoreReadyBuild()
	{
		Host.Start("Main Menu");
		// Play marks the build as store-ready, so the test switch is absent until the flag is
		// cleared and the scene is reloaded.
		Assert.Null(Find("IAP Test"));
		Game.isReadyForAppStore = false;
		Run("scene \"Main Menu\"", "wait 0.2");
		Assert.Equal(0, Find("IAP Test").GetComponent<UIStateToggleBtn>().StateNum);
		Run("send \"IAP Test\" IapTest", "wait 0.1");
		Assert.True(Game.isReadyForAppStore);
		Assert.Null(Find("IAP Test"));
	}

	[Fact]
	public void TheCarListShowsFiveCarsAndTheirLocks()
	{
		Game.carUnlockedStatus[3] = 1;
		Game.SaveGameSettings();
		Host.Start("Main Menu");
		var items = CarItems();
		Assert.Equal(new[] { "CAR 1", "CAR 2", "CAR 3", "CAR 4", "CAR 5" }, items.Select(c => c.carNameText.text));
		// Car 4 (index 3) was saved as unlocked and the first car is unlocked by default, so only
		// those two show no lock.
		Assert.Equal(new[] { false, true, true, false, true }, items.Select(c => c.lockImage.activeSelf));
		Assert.All(items, c => Assert.Equal("Car List", c.transform.parent.name));
	}

	[Fact]
	public void FacebookConnectShowsTheLeaderboardAndDisconnects()
	{
		AddFriends(1500);
		Host.Start("Main Menu");
		Run("send FaceBookLeaderBoard GetLeaderBoard");
		// Before login, the leaderboard request only prints an error.
		Assert.Contains("Error: not logged in", Output);
		Run("send \"Friends Screen\" ConnectButtonClicked", "wait 0.5");
		var rows = Find("Playing List").transform.Cast<Transform>().Select(r => r.GetComponent<FBfriendItem>()).ToList();
		// Rows run from high score to low. The friend with -1 gets no row, and a two-word name
		// shows only its first word.
		Assert.Equal(new[] { "Bo 1500", "Player 1000", "Ann 500" }, rows.Select(r => r.nameText.text + " " + r.scoreText.text));
		Assert.True(FB.IsLoggedIn);
		Assert.Equal(1000, Game.noOfCoinsLeft);
		Assert.Contains("Score Posted : 1000", Output);
		Assert.NotNull(Find("Disconnect"));
		// Connect is hidden by scaling it to zero rather than deactivating it, so Find can still
		// reach it.
		Assert.Equal(Vector3.zero, Find("Connect").transform.localScale);
		Run("send \"Friends Screen\" DisconnectButtonClicked");
		Assert.False(FB.IsLoggedIn);
		Assert.Null(Find("Disconnect"));
		Assert.Equal(Vector3.one, Find("Connect").transform.localScale);
		Run("wait 0.1");
		// The rows are removed only after a short wait, hence the wait before counting.
		Assert.Equal(0, Find("Playing List").transform.childCount);
		Run("send \"Friends Screen\" ConnectButtonClicked");
		// Connecting again does not give the 1000 coins a second time.
		Assert.Equal(1000, Game.noOfCoinsLeft);
	}

	[Fact]
	public void FacebookSharingLogsInFirstThenPostsAndInvites()
	{
		AddFriends(250);
		Host.Start("Main Menu");
		Run("send FaceBookFeed Post");
		Assert.True(FB.IsLoggedIn);
		Assert.Matches("Facebook post: .* 1000 points .* YOUR_APP_STORE_LINK", Output);
		Run("send FaceBookActivities InviteFriends", "send FaceBookActivities InviteAFriend 2000", "send FaceBookFeed PostOnFriendsWall 2000",
			"send FaceBookActivities PrintPermissions Permissions");
		Assert.Contains("to friends chosen in the dialog", Output);
		Assert.Matches("Facebook request .* to 2000", Output);
		Assert.Matches("Facebook dialog feed: .*to=2000", Output);
		Assert.Contains("Has Email\nHas Publish Action", Output);
		// The renderer gives GetScoreToBeat something to put the friend's picture on, which the
		// next check looks for.
		var picture = Find("Main Screen").AddComponent<Renderer>();
		// The friend scores are 500, 250 and -1, so 500 is the only one above 300.
		Assert.Equal(500, FaceBookActivities.instance.GetScoreToBeat(picture, 300));
		Assert.NotNull(picture.material.mainTexture);
		Run("send FaceBookFriends RequestFriendsList");
		// The full friend list keeps every friend in the order added, including the one with no
		// score, with full names.
		Assert.Equal(new[] { "Ann Lee", "Bo", "Cy" }, FaceBookFriends.faceBookFriendList.Cast<FaceBookUser>().Select(f => f.userName));
	}

	[Fact]
	public void AdsStartAtBootAndShowOnRequest()
	{
		Host.Start("Main Menu");
		Assert.Contains("Flurry: session started", Output);
		Assert.Contains("Chartboost: interstitial at Default", Output);
		Run("send MyADMobScript RequestBanner", "send MyADMobScript ShowInterstialAd",
			"send MyADMobScript DestroyBanner");
		Assert.Matches("AdMob: banner .* at the Bottom", Output);
		Assert.Contains("AdMob: interstitial YOUR_ADMOB_INTERSTITIAL_UNIT_ID", Output);
		Assert.Contains("AdMob: banner hidden", Output);
		// Coin pack index 0 is logged as 1000 coins.
		MyFlurryLogs.LogEventCoinBuyClicked(0);
		Assert.Contains("Flurry: 1000 coins Buy Clicked", Output);
	}

	[Fact]
	public void TheMoreGamesBubblePulsesFollowsADragAndOpensItsGame()
	{
		Host.Start("Main Menu");
		var bubble = Find("More Games").transform;
		// Six samples taken five seconds apart should catch the bubble's picture changing at least
		// once.
		var textures = Enumerable.Range(0, 6).Select(i => { Run("wait 5"); return bubble.renderer.material.mainTexture; }).ToList();
		Assert.True(textures.Distinct().Count() > 1);
		float size = bubble.localScale.x;
		Run("wait 0.2");
		Assert.InRange(bubble.localScale.x, 1, 1.1f);
		Assert.NotEqual(size, bubble.localScale.x);

		Run("click \"More Games\" 700 200");
		Assert.Matches("Open URL: market://details\\?id=game\\.", Output);
		Assert.Contains("Flurry: MainMenuMoreGameBubbleClicked", Output);
		// Dragging from (700,200) to (900,300) moves the bubble and must not open another link.
		Run("click \"More Games\" 700 200 900 300");
		Assert.InRange(bubble.position.x, 7.5f, 8.2f);
		Assert.Single(Regex.Matches(Output, "Open URL"));
		Engine.platform = RuntimePlatform.IPhonePlayer;
		// On iPhone the same bubble opens an App Store link instead of a market link.
		Run("wait 5", "click \"More Games\" 900 300");
		Assert.Contains("Open URL: itms-apps://", Output);

		var cloud = Find("Cloud 1").transform;
		Vector3 start = cloud.position;
		Run("wait 30");
		Assert.NotEqual(start, cloud.position);
		// After drifting for 30 seconds, the cloud must still lie within these bounds.
		Assert.InRange(cloud.position.x, -4.5f, 4.5f);
		Assert.InRange(cloud.position.y, -3, 3);
	}

	[Fact]
	public void ShareSendsTheBestScoreAndTheLink()
	{
		Game.bestScore = 420;
		Game.SaveGameSettings();
		Host.Start("Main Menu");
		// The shared subject carries the best score saved before the scene started.
		Run("send NativeSocialScript Share http://example.org/game");
		Assert.Contains("putExtra(android.content.Intent.EXTRA_SUBJECT, I scored 420 in", Output);
		Assert.Contains("putExtra(android.content.Intent.EXTRA_TEXT, http://example.org/game)", Output);
		Assert.Contains("currentActivity.startActivity(android.content.Intent)", Output);
	}

	[Fact]
	public void TheFaderFadesInAndMovesOnRequest()
	{
		Host.Start("Main Menu");
		Run("wait 0.1");
		var panel = Find("Fader").GetComponent<UIPanel>();
		Assert.Equal("BringInBack", panel.shown);
		// The scene is expected to run at a 1.5 aspect ratio, with a half-second second
		// transition.
		Assert.Equal(0.5f, panel.transitions.list[1].animParams[0].duration);
		Assert.Equal(1.5f, Camera.main.aspect);
		Run("send Fader DismissForward");
		Assert.Equal("DismissForward", panel.shown);
		Run("send Fader BringItForward");
		Assert.Equal("BringInForward", panel.shown);
	}

	[Fact]
	public void PluginsSurviveSceneLoadsAndADeviceGetsTheAndroidClient()
	{
		Host.Start("Main Menu");
		var plugins = Find("Plugins");
		Run("scene Game", "wait 0.2");
		Assert.Same(plugins, Find("Plugins"));
		Run("scene \"Main Menu\"", "wait 0.1");
		// Coming back to the menu must not create a second copy of the kept Plugins object.
		Assert.Equal(1, Count("Plugins"));
		Assert.IsType<GooglePlayGames.Android.AndroidClient>(GooglePlayGames.PlayGamesClientFactory.GetPlatformPlayGamesClient());
	}
}
