using UnityEngine;

public class GameConstants
{
	// Coins for every zombie killed, by bullet or by car.
	public static int zombieCoinEarned = 5;
	// Fuel in one can, and the distance driven between two cans.
	public static float fuelPowerAmount = 30;
	public static int fuelGenerationGap = 600;
	// One entry per car (Game.totalNoOfCars).
	public static float[] maxCapacity = {60, 65, 70, 75, 80, 90, 100};
	public static float[] reloadingTime = {0.5f, 0.45f, 0.4f, 0.35f, 0.3f, 0.25f, 0.2f};
	// Coins in each of the five store packs.
	public static int[] coinPurchasedAmount = {1000, 2500, 6000, 15000, 40000};
}
