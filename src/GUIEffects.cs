/*
 * Hides the crashed image at Start and shows it again when ShowCrashedImage is called.
 */
using UnityEngine;

public class GUIEffects : MonoBehaviour {
	public static GUIEffects instance ;
	public GameObject crashedImage ;
	
	void Awake(){
		instance = this ;
	}
	
	void Start () {
		crashedImage.SetActive(false);
	}
	
	internal void ShowCrashedImage() {
		crashedImage.SetActive(true);
	}
}
