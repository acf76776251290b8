using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>What the player does in the "Game" scene.</summary>
public class GameTests : Play
{
	const string wheels = "touch Car(Clone) Ground \"Collider Front\" \"Collider Back\"";

	// The first active zombie: the one that `hit` finds by its name.
	static GameObject Zombie() => Object.FindObjectsOfType(typeof(ZombieMovement)).Select(z => ((Component)z).gameObject).First();

	// Drives on until the next piece of track is placed and its zombies are dropped.
	static void ReachZombies() => Run("move Car(Clone) 200 15", "wait 1.5");

	[Fact]
	public void ATapBelowTheTopFifthStartsTheRun()
	{
		Host.Start("Game");
		Run("tap 480 600", "lift");
		Assert.Equal(Game.GameState.Start, Game.gameState);
		Run("tap 700 100");
		Assert.Equal(Game.GameState.Playing, Game.gameState);
		Assert.Equal(RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY,
			CarScript.instance.rigidbody.constraints);
	}

	[Fact]
	public void PedalsTurnTheWheelsAndAReversalBrakes()
	{
		StartRun();
		Run(wheels, "tap 700 100", "wait 0.02");
		Assert.Equal(40, CarScript.instance.colliderBack.motorTorque);
		Assert.Equal(UIButton.CONTROL_STATE.PRESSED, Find("Speed Button").GetComponent<UIButton>().controlState);
		Run("push Car(Clone) 80 60");
		Assert.Equal(new Vector3(50, 50, 0), CarScript.instance.rigidbody.velocity);
		Run("push Car(Clone) 40 0", "tap 100 100");
		Assert.Equal(8, CarScript.instance.rigidbody.velocity.x, 3);
		Run("wait 0.02");
		Assert.Equal(-40, CarScript.instance.colliderFront.motorTorque);
		Run("lift");
		Assert.Equal(0, CarMovements.instance.directionOfTorque);
		Assert.Equal(UIButton.CONTROL_STATE.NORMAL, Find("Break Button").GetComponent<UIButton>().controlState);
	}

	[Fact]
	public void NoPedalSlowsTheCarOnTheGroundAndPedalsSpinItInTheAir()
	{
		StartRun();
		Run("move Car(Clone) 0 8", wheels, "push Car(Clone) 20 0");
		Assert.Equal(19.9f, CarScript.instance.rigidbody.velocity.x, 3);
		Assert.Equal(-3, CarScript.instance.rigidbody.centerOfMass.y);
		Run("leave Car(Clone) Ground", "move Car(Clone) 0 40", "push Car(Clone) 19.9 0 0", "tap 700 100", "wait 0.2");
		Assert.Equal(-1, CarScript.instance.rigidbody.angularVelocity.z, 3);
		Assert.Equal(19.9f, CarScript.instance.rigidbody.velocity.x, 3);
		Assert.Equal(0, CarScript.instance.rigidbody.centerOfMass.y);
		Run("lift", "push Car(Clone) 0 0 0", "move Car(Clone) 0 8", "touch Car(Clone) Ground \"Collider Front\"", "wait 0.2");
		Assert.True(CarScript.instance.rigidbody.angularVelocity.z > 1);
	}

	[Fact]
	public void FullTurnsInTheAirAreFlipsScoredOnLanding()
	{
		PlayerPrefs.SetInt("Number Of Mission Completed", 4);
		StartRun();
		Run("move Car(Clone) 0 60", "push Car(Clone) 0 0 4", "wait 1.7");
		Assert.Equal(1, GameManger.flipsCount);
		Assert.True(SoundFxManager.instance.flipSound.isPlaying);
		Assert.Equal("PERFORM 1 SINGLE FLIPS IN ONE\nRUN.", Text("Achievement"));
		Run("wait 1.5");
		Assert.Equal((2, FlipType.Two), (GameManger.flipsCount, FlipMission.currentFlipType));
		Run("push Car(Clone) 0 0 0", "move Car(Clone) 0 8 0", wheels, "wait 0.1");
		// Two flips at multiplier 3: 2 × 250 × 3 × 0.4.
		Assert.Equal(600, GameManger.flipScore);
		Assert.Equal("+ 600", CarScript.instance.pointText.text);
		Assert.True(SoundFxManager.instance.carLandingScound.isPlaying);
	}

	[Fact]
	public void TheBoostImageShowsFromFiftyAboveTheGround()
	{
		StartRun();
		Assert.Null(Find("Boost"));
		Run("move Car(Clone) 0 60", "wait 0.1");
		Assert.NotNull(Find("Boost"));
		Run("move Car(Clone) 0 30", "wait 0.1");
		Assert.Null(Find("Boost"));
	}

	[Fact]
	public void ATapInTheMiddleBandFiresOncePerReload()
	{
		StartRun();
		Run("tap 480 300", "lift", "tap 480 300", "lift");
		Assert.Equal(1, Count("Bullet(Clone)"));
		Assert.NotNull(Find("Reloading"));
		Assert.Equal(1, ((ShootBullet)MissionsScript.instance.currentMissionsScripts[1]).shootsDone);
		Run("wait 0.5");
		Assert.Null(Find("Reloading"));
		Run("tap 480 300");
		Assert.Equal(2, Count("Bullet(Clone)"));
	}

	[Fact]
	public void ABulletKillsAZombieForCoinsAndPoints()
	{
		StartRun();
		ReachZombies();
		Run("tap 480 300");
		var zombie = Zombie();
		Run("hit \"" + zombie.name + "\" Bullet(Clone)");
		Assert.False(zombie.activeSelf);
		Assert.Equal(GameConstants.zombieCoinEarned, Game.noOfCoinsLeft);
		Assert.Equal("1", Text("Zombies"));
		// 25 + 25 at multiplier 1, four times over with the car in the air.
		Assert.Equal("+ 200", Text("Points(Clone)"));
		Assert.Equal("400", Text("Score"));
		Assert.Equal(0, Count("Bullet(Clone)"));
		Assert.Equal((1, 1, 1), (Count(zombie.name.Replace("(Clone)", " Parts(Clone)")), Count("Blood(Clone)"), Count("Coins(Clone)")));
		Assert.Contains(SoundFxManager.instance.zombieKillSounds, s => s.isPlaying);
		Assert.Equal(5, ((CoinMission)MissionsScript.instance.currentMissionsScripts[0]).coinsCollected);
		Run("wait 1", "move Car(Clone) 200 8", wheels, "tap 480 300", "hit \"" + Zombie().name + "\" Bullet(Clone)");
		Assert.Equal("+ 50", Text("Points(Clone)"));
	}

	[Fact]
	public void RunningAZombieOverGivesCoinsButNoPoints()
	{
		StartRun();
		ReachZombies();
		var zombie = Zombie();
		Run("hit Car(Clone) \"" + zombie.name + "\"");
		Assert.False(zombie.activeSelf);
		Assert.Equal(GameConstants.zombieCoinEarned, Game.noOfCoinsLeft);
		Assert.Equal("1", Text("Zombies"));
		Assert.Equal(0, Count("Points(Clone)"));
		Assert.Equal(0, GameManger.flipScore);
		Assert.Equal(1, Count("Blood(Clone)"));
		Assert.Equal(5, ((CoinMission)MissionsScript.instance.currentMissionsScripts[0]).coinsCollected);
	}

	[Fact]
	public void FuelDrainsRefillsFromCansAndEndsTheRunWhenOut()
	{
		Game.currentCarIndex = 3;
		Game.SaveGameSettings();
		StartRun();
		Run("wait 1.5");
		var meter = FuleMeterScript.instance;
		Assert.Equal(GameConstants.maxCapacity[3], meter.maxCapacity);
		Assert.InRange(meter.currentFuelAmount, meter.maxCapacity - 2, meter.maxCapacity - 0.1f);
		Assert.Equal(meter.currentFuelAmount / meter.maxCapacity, Find("Fuel Meter").GetComponent<UISlider>().Value, 3);
		ReachZombies();
		Run("move Car(Clone) 620 15", "wait 0.6");
		var can = Find("Fuel(Clone)");
		Assert.Equal(new Vector3(770, 10, 0), can.transform.position);
		meter.currentFuelAmount = 50;
		Run("hit Car(Clone) Fuel(Clone)");
		Assert.Equal(meter.maxCapacity, meter.currentFuelAmount);
		Assert.Null(can.GetComponent<BoxCollider>());
		Run("wait 3.5");
		Assert.False(can);
		Assert.NotNull(CarScript.instance.transform.FindChild("Fuel Collect(Clone)"));
		meter.currentFuelAmount = 0;
		Run("wait 1.2");
		Assert.Equal(Game.GameState.Over, Game.gameState);
	}

	[Fact]
	public void TheTopHittingThePlatformCrashesTheCar()
	{
		StartRun();
		var car = CarScript.instance.gameObject;
		Run("touch Car(Clone) Ground \"Top Collider\"");
		Assert.Equal(Game.GameState.Over, Game.gameState);
		Assert.True(SoundFxManager.instance.carCrashedScound.isPlaying);
		Assert.Equal(1, Count("Blast(Clone)"));
		Assert.NotNull(Find("Crashed"));
		Assert.False(car.activeSelf);
		// The camera goes with the car, so scripts that look for it fail from now on, as in Unity.
		Engine.exceptions = 0;
	}

	[Fact]
	public void GameOverKeepsTheBestScoreAndShowsTheRun()
	{
		StartRun();
		Run("move Car(Clone) 150 15");
		FuleMeterScript.instance.currentFuelAmount = 0;
		Run("wait 1.2");
		Assert.Equal(Game.GameState.Over, Game.gameState);
		Assert.Equal(150, Game.bestScore);
		Assert.Equal(150, PlayerPrefs.GetInt("Best Score"));
		Assert.Equal(("150", "150", "0"), (Text("Final Score"), Text("Best Score"), Text("Coins Earned")));
		Assert.NotNull(Find("New Best"));
		Assert.Equal("COLLECT 10 COINS. 10 LEFT", Text("Mission Text 1"));
		Assert.Null(Find("Mission Done 1"));
		Assert.Contains("Play Games: score 150 submitted", Output);
	}

	[Fact]
	public void TheTrackIsPlacedAheadAndRetiredBehind()
	{
		StartRun();
		ReachZombies();
		var pieces = Object.FindObjectsOfType(typeof(Platform)).Cast<Platform>().ToList();
		var next = pieces.Single(p => p.transform.position.x == 320);
		var zombies = Object.FindObjectsOfType(typeof(ZombieMovement)).Cast<Component>().Select(z => z.transform).ToList();
		Assert.InRange(zombies.Count, 4, 8);
		Assert.All(zombies, z => Assert.Equal(7, z.position.y, 3));
		Assert.Same(PlatformTexture.instance.outlines[0], next.renderer.materials[1].mainTexture);
		Run("move Car(Clone) 600 15", "wait 1");
		Assert.False(pieces.Single(p => p.transform.position.x == -80).gameObject.activeSelf);
		Assert.All(zombies.Where(z => z.position.x < Camera.main.transform.position.x - 120), z => Assert.False(z.gameObject.activeSelf));
		for (int x = 700; x <= 2600; x += 100)
			Run("move Car(Clone) " + x + " 15", "wait 0.3");
		var newest = Object.FindObjectsOfType(typeof(Platform)).Cast<Platform>().OrderBy(p => p.transform.position.x).Last();
		Assert.Same(PlatformTexture.instance.outlines[1], newest.renderer.materials[1].mainTexture);
	}

	[Fact]
	public void TheScoreIsTheDistanceAndTheMultiplierComesFromMissions()
	{
		PlayerPrefs.SetInt("Number Of Mission Completed", 5);
		StartRun();
		Assert.Equal("x3", Text("Multiplier"));
		Run("move Car(Clone) 150 15");
		Assert.Equal("150", Text("Score"));
	}

	[Fact]
	public void MissionsCountCompleteAndMoveOnInPairs()
	{
		StartRun();
		ReachZombies();
		Run("hit Car(Clone) \"" + Zombie().name + "\"", "hit Car(Clone) \"" + Zombie().name + "\"");
		Assert.Equal("COLLECT 10 COINS.", Text("Achievement"));
		Assert.True(SoundFxManager.instance.missionCompleteSound.isPlaying);
		Assert.Equal(new[] { 1, 0 }, MissionsScript.instance.currentMissionsStatus);
		Assert.Equal(10, PlayerPrefs.GetInt("Mission 1"));
		Run("tap 480 300", "lift", "wait 0.5", "tap 480 300", "lift", "wait 0.5", "tap 480 300");
		Assert.Equal(2, Game.noOfMissionsCompleted);
		Assert.Equal("x2", Text("Multiplier"));
		Assert.Equal(new[] { "Mission 3", "Mission 4" }, MissionsScript.instance.currentMissionsScripts.Select(m => m.name));
		Assert.Equal(new[] { 0, 0 }, MissionsScript.instance.currentMissionsStatus);

		// An unlock in the store counts for the run that follows, not for a later unlock-car mission.
		UnlockCarMission.carUnlockedNow = 1;
		Run("scene Game", "wait 1.2");
		Assert.Equal(0, UnlockCarMission.carUnlockedNow);
		Game.noOfMissionsCompleted = 6;
		Game.SaveGameSettings();
		Run("scene Game", "wait 1.2");
		Assert.Equal("UNLOCK A NEW CAR.", MissionsScript.instance.GetMissionString(1));
		Assert.Equal(0, MissionsScript.instance.GetMissionStatus(1));

		Game.noOfMissionsCompleted = 8;
		Game.SaveGameSettings();
		Run("scene Game", "wait 0.2");
		Assert.True(MissionsScript.missionsOver);
		Assert.Equal("No Missions Left", MissionsScript.instance.GetMissionString(0));
	}

	[Fact]
	public void ZombieFuelAndScoreMissionsCountByTheirOwnRules()
	{
		PlayerPrefs.SetInt("Number Of Mission Completed", 2);
		StartRun();
		ReachZombies();
		var zombieMission = (ZombieMission)MissionsScript.instance.currentMissionsScripts[0];
		Run("tap 480 300", "hit \"" + Zombie().name + "\" Bullet(Clone)");
		Assert.Equal(0, zombieMission.zombieKilled);
		Run("hit Car(Clone) \"" + Zombie().name + "\"");
		Assert.Equal("KILL 2 ZOMBIES WITH CAR IN ONE RUN. 1 LEFT", zombieMission.missionString);
		Run("move Car(Clone) 820 15", "wait 0.6", "hit Car(Clone) Fuel(Clone)");
		Assert.Equal(new[] { 0, 1 }, MissionsScript.instance.currentMissionsStatus);

		// The score mission watches only a run that starts below 500.
		Game.noOfMissionsCompleted = 4;
		Game.SaveGameSettings();
		PlayerPrefsX.SetIntArray("current missions status", new[] { 0, 0 });
		Run("scene Game", "wait 0.2", "tap 700 100", "lift", "move Car(Clone) 600 15", "wait 1.2");
		Assert.Equal("SCORE 500 POINTS IN ONE RUN.", MissionsScript.instance.GetMissionString(1));
		Assert.Equal(1, MissionsScript.instance.GetMissionStatus(1));
	}
}
