using UnityEngine;

public class CannonBullet : BaseBullet 
{
	//Variables
	[Header("Values")]
	public float speed = 6f;
	public float upTime = 1.0f;

	private Rigidbody2D rigidObject;

	private Vector3 currentAngle;

	private float counter;

	void Start ()
	{
		rigidObject = GetComponent<Rigidbody2D>(); //gets the component from the gameObejct the script its attach to 
		currentAngle = transform.rotation.eulerAngles;
	}

	void FixedUpdate()
	{
		float newSpeed = speed; 
		// For upTime seconds the bullet flies straight. Then its z angle is mirrored, for example
		// 30 becomes 330 (-30 kept from 0 to 360, as eulerAngles reads), so it arcs the other way.
		if (counter < upTime) 
		{
			counter += Time.deltaTime; //Time.deltaTime = last frame to the current frame

			if (counter >= upTime) 
			{
				currentAngle = transform.rotation.eulerAngles;
				currentAngle.z = (360 - currentAngle.z) % 360;
			}
		}
		else if (transform.rotation.eulerAngles != currentAngle) 
		{
			// Turns up to 360 degrees per second toward the mirrored angle and moves 1.5 times
			// faster meanwhile.
			transform.rotation = 
				Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(currentAngle), Time.fixedDeltaTime *  360);
			newSpeed *= 1.5f;
		}

		// Moves speed units per second along its own right axis.
		Vector2 nextPoint = transform.position + transform.right * newSpeed;
		transform.position = Vector2.MoveTowards(transform.position, nextPoint, Time.fixedDeltaTime *  newSpeed);
	}
}
