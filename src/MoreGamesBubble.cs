/*
 * Shows a pulsing, draggable bubble that cycles through game images and opens a link when tapped.
 * Every 5 seconds it picks a random image and the URL at the same index for the running platform.
 * A release close to the press point counts as a tap.
 */
using UnityEngine;
using System;

public class MoreGamesBubble : MonoBehaviour 
{
	public AudioSource touchSound;
	public Texture2D[]images;
	public string[] appURLiOS;
	public string[]appURLAndroid;
	string currentURL = string.Empty;
	int index;
	Transform myTransform;
	BoxCollider myBoxCollider;
	internal bool isTouched;
	float minSize , maxSize;
	internal float zoomMultiplier = 1.1f;
	public Camera sceneCamera;
	Vector2 offset;
	Vector2 mouseDownPos;
	Vector3 tempPosition,newPos;
	int sign = 1;
	
	void Awake()
	{
	}
	void Start()
	{
		// sign is -1 when the camera's y rotation is 0 and 1 otherwise; it sets which way the
		// collider centre moves on press.
		if(sceneCamera.transform.localEulerAngles.y ==0)
		{
		sign = -1;
		}
		else
		{
		sign =1;
		}
		
		ChangeIndex();
		myTransform = transform;
		if(GetComponent<BoxCollider>())
			myBoxCollider = GetComponent<BoxCollider>();
		else
			myBoxCollider = gameObject.AddComponent<BoxCollider>();
		minSize = transform.localScale.x;
		maxSize = minSize * zoomMultiplier;
		InvokeRepeating ("ChangeIndex" , 5 , 5);
	}
	
	void ChangeIndex()
	{
		index = UnityEngine.Random.Range (0 , images.Length);
		renderer.material.mainTexture = images[index];
		// Both URL arrays need at least as many entries as images, because they share the index.
		currentURL = Application.platform == RuntimePlatform.IPhonePlayer ? appURLiOS[index] : appURLAndroid[index];
	}
	
	void Update()
	{
		// PingPong swings the scale between minSize and maxSize. With minSize 1 and zoomMultiplier
		// 1.1, the bubble grows from 1 to 1.1 in 0.5 s and shrinks back over the next 0.5 s.
		float newSize = minSize + Mathf.PingPong (Time.time * 0.2f, maxSize - minSize);
		myTransform.localScale = new Vector3 (newSize, newSize, 1);
		if(isTouched)
		{
			return;
		}
	}
	
	void OnMouseDown()
	{
		if(touchSound){
			touchSound.Play();
		}
		isTouched = true;
		if(myBoxCollider)
		{
		// OnMouseUp undoes the collider and position changes, so the two must stay paired.
		myBoxCollider.size *= 4;
		myBoxCollider.center += new Vector3(0 ,0 , 2*sign);
		}
		myTransform.localPosition += new Vector3(0 ,0 , 0.5f);
		Vector3 mpos = sceneCamera.ScreenToWorldPoint (Input.mousePosition);
		mouseDownPos = mpos;
		offset =  transform.position-mpos ;
	}
		
	void OnMouseDrag()
	{
		if(!isTouched)
			return;

		tempPosition = sceneCamera.ScreenToWorldPoint (Input.mousePosition) + (Vector3)offset;         
		newPos = new Vector3(tempPosition.x,tempPosition.y,myTransform.position.z);
		myTransform.position = Vector3.Lerp(myTransform.position,newPos, 20 * Time.deltaTime);
	}
	
	internal void OnMouseUp()
	{
		if(!isTouched)
		{
			return;
		}
		// Distance is in world units, and anything under 0.2 counts as a tap.
		float distance = Vector2.Distance(mouseDownPos , Camera.main.ScreenToWorldPoint(Input.mousePosition));
		if(distance < 0.2f)
		{
			OnClicked();
		}
		 
		if(myBoxCollider)
		{
		myBoxCollider.size /= 4;
		myBoxCollider.center -= new Vector3(0,0, 2*sign);
		}
		isTouched = false;
		transform.localPosition -= new Vector3(0 ,0 , 0.5f);
	}
	
	void OnClicked()
	{
		MyFlurryLogs.LogEvent (MyFlurryLogs.FlurryEvents.MainMenuMoreGameBubbleClicked);
		Application.OpenURL(currentURL);
	}

}
