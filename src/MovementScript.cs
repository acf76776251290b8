/*
 * Moves an object slowly in a random straight line and turns it back inward, with some randomness,
 * when it leaves a box.
 */
using UnityEngine;

public class MovementScript : MonoBehaviour 
{
	Vector2 currentDirection ;

	float minX = -4.5f ,maxX = 4.5f, minY = -3f , maxY =3f ;
	float speed = 0.2f;
	float radius = 0.5f;
	Transform myTransform;

	Vector2 currentPos;

	void Start()
	{
		// Bounds shrink by the radius, giving x from -4 to 4 and y from -2.5 to 2.5.
		minX = minX+radius;
		maxX = maxX-radius;
		minY = minY+radius;
		maxY = maxY-radius;
		myTransform = transform;
		currentDirection = new Vector2 (Random.Range(-1f,1f) , Random.Range(-1f,1f));
		currentDirection.Normalize();
	}

	void Update()
	{
		myTransform.Translate (currentDirection * Time.deltaTime * speed);
		currentPos = myTransform.position;
		if(currentPos.x > maxX || currentPos.x < minX || currentPos.y > maxY || currentPos.y < minY)
		{
			if(currentPos.x > maxX || currentPos.x < minX )
			{
				// Only the x direction is flipped inward and scaled by 0.5 to 1. For example, at x
				// = 4.1 heading (0.6, 0.8) with factor 0.5, it becomes (-0.3, 0.8), about (-0.35,
				// 0.94) after normalising.
				currentDirection = new Vector3(Mathf.Abs(currentDirection.x) * (currentPos.x > maxX ? -1 : 1) * Random.Range(0.5f,1f) , currentDirection.y);
				currentDirection.Normalize();
	
			}
			else
			{
				currentDirection = new Vector3(currentDirection.x, Mathf.Abs(currentDirection.y) * (currentPos.y > maxY ? -1 : 1) * Random.Range(0.5f,1f));
				currentDirection.Normalize();
			}
		}
	}
}
