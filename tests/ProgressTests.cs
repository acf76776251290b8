/*
 * Checks how Game saves progress to prefs and reads it back, the defaults given when nothing is
 * saved, and the line breaking of mission text.
 */
using UnityEngine;
using Xunit;

public class ProgressTests : Play
{
	[Fact]
	public void ProgressIsSavedLoadedAndReset()
	{
		Game.noOfCoinsLeft = 120;
		Game.currentCarIndex = 2;
		Game.bestScore = 900;
		Game.noOfMissionsCompleted = 4;
		Game.carUnlockedStatus[2] = 1;
		Game.SaveGameSettings();
		// Clearing every field in memory and nulling the array means the asserts below can only
		// pass through LoadGameSettings.
		Game.noOfCoinsLeft = Game.currentCarIndex = Game.bestScore = Game.noOfMissionsCompleted = 0;
		Game.carUnlockedStatus = null;

		Game.LoadGameSettings();
		Assert.Equal((120, 2, 900, 4), (Game.noOfCoinsLeft, Game.currentCarIndex, Game.bestScore, Game.noOfMissionsCompleted));
		// The first car is unlocked after loading even though only index 2 was set.
		Assert.Equal(new[] { 1, 0, 1, 0, 0, 0, 0 }, Game.carUnlockedStatus);

		Game.Reset();
		Game.LoadGameSettings();
		// Reset also clears the saved progress, so loading afterwards gives zeros and only the
		// first car.
		Assert.Equal((0, 0, 0), (Game.noOfCoinsLeft, Game.bestScore, Game.noOfMissionsCompleted));
		Assert.Equal(new[] { 1, 0, 0, 0, 0, 0, 0 }, Game.carUnlockedStatus);
	}

	[Fact]
	public void NothingSavedGivesTheFirstCarOnly()
	{
		PlayerPrefs.DeleteAll();
		Game.LoadGameSettings();
		Assert.Equal(Game.totalNoOfCars, Game.carUnlockedStatus.Length);
		Assert.False(Game.IsAllCarUnlocked());
		Game.carUnlockedStatus = new[] { 1, 1, 1, 1, 1, 1, 1 };
		Assert.True(Game.IsAllCarUnlocked());
	}

	[Fact]
	public void MissionTextBreaksBeforeTheWordThatPassesTheLimit()
	{
		// With limit 10 the sentence splits into three lines. The 16-character text under limit 25
		// comes back unchanged.
		Assert.Equal("COLLECT 50\nCOINS IN ONE\nRUN. 50 LEFT", Game.GetFormattedString("COLLECT 50 COINS IN ONE RUN. 50 LEFT", 10));
		Assert.Equal("SHOOT 5 BULLETS.", Game.GetFormattedString("SHOOT 5 BULLETS.", 25));
	}
}
