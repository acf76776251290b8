/*
 * Exposes inspector-assigned audio sources for UI taps, firing, zombie kills, car events and
 * scoring through a static instance that other scripts play from.
 */
using UnityEngine;

public class SoundFxManager : MonoBehaviour {
    public static SoundFxManager instance;

    public AudioSource buttonTapSound;
    public AudioSource bulletFireSound;
    public AudioSource[] zombieKillSounds;
    public AudioSource carCrashedScound;
    public AudioSource caFlipSound;
    public AudioSource carLandingScound;
    public AudioSource fuleGrabSound;
    public AudioSource missionCompleteSound;
    public AudioSource scoreTickingSound;
    public AudioSource highScoreSound;
    public AudioSource flipSound;
    public AudioSource whopSound;

	// Use this for initialization
    void Awake()
    {
        // Set in Awake so it is ready before any Start in the scene runs.
        instance = this;
    }

	void Start () {
	
	}
}
