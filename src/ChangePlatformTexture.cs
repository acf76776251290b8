/*
 * Picks a platform's outline texture from how far the car has travelled when the platform is
 * enabled.
 */
using UnityEngine;

public class ChangePlatformTexture : MonoBehaviour {
	public static int count = 0;

	private int generationGap = 2000;
	
	internal void OnEnable() {
		if(! CarScript.instance){
			return ;
		}
		// The outline advances every 2000 units of x and wraps around. For example, x = 4500 gives
		// 2, which becomes 0 with two outlines.
		count = (int)(CarScript.instance.transform.position.x / generationGap);
		count %= PlatformTexture.instance.outlines.Length;
		renderer.materials[1].mainTexture = PlatformTexture.instance.outlines[count];
	}

	void OnCollisionrEnter(Collision other) {
		if(other.gameObject.name == "Car"){
			print ("GameOver") ;
		}
	}
}
