/*
 * Shares the platform textures; ChangePlatformTexture indexes the outlines.
 */
using UnityEngine;

public class PlatformTexture : MonoBehaviour {
	public static PlatformTexture instance ;
	public Texture[] platforms ;
	public Texture[] outlines;

	private void Awake(){
		instance = this ;
	}
}
