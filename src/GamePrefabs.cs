/*
 * Exposes inspector-assigned prefabs and effects through a static instance for other scripts to
 * spawn.
 */
using UnityEngine;

public class GamePrefabs : MonoBehaviour
{
    public static GamePrefabs instance;

    public GameObject[] destroyeZombiePrefeb;

    public GameObject gameOverPrefeb;
    public GameObject carBlastPrefeb;
    public GameObject fulePrefeb;
    public GameObject fuleCollectPfx;
    public GameObject zombieBloodPfx;
    public GameObject coinPfx;
	public GameObject[] zombiePrefabs;
	public GameObject pointTextPrefab;

    void Awake()
    {
        // Each Awake overwrites this, so the last copy to wake wins.
        instance = this;
    }
}
