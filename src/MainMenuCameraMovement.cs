using UnityEngine;

public class MainMenuCameraMovement : MonoBehaviour
{
	public static MainMenuCameraMovement instance;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Puts the camera in front of the screen object of that name.
	/// </summary>
	internal void MoveCameraTo(string screenName)
	{
		Vector3 target = GameObject.Find(screenName).transform.position;
		transform.position = new Vector3(target.x, target.y, transform.position.z);
	}
}
