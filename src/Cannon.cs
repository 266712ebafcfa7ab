/*
 * When Fire is called, it spawns a bullet and a firing effect at firingPosition and starts a
 * cooldown that Update counts down. Callers check IsFinishCoolDown, since Fire itself fires
 * regardless of the cooldown.
 */
using UnityEngine;

public class Cannon : MonoBehaviour 
{
	//Variables
	[Header("Values")]
	[Tooltip("Delay before return power")]
	public PoweredObject power;
	public GameObject firingPosition;

	//unity native 
	[Space(5)]
	public Transform bulletPrefab;
	public Transform firingEffectPrefab;

	private float currentDelayTime;

	public float delayAfterFire = 2.0f;

	void Start ()
	{
		power = firingPosition.GetComponent<PoweredObject>();
	}
	
	void Update () 
	{
		if(currentDelayTime > 0)
		{
			currentDelayTime -= Time.deltaTime;
		}
	}

	public void Fire()
	{
		if(bulletPrefab != null)
		{
			//make a call to get its transform rotation
			Vector3 savedEulerAngle = firingPosition.transform.rotation.eulerAngles;
			//if the cannon facing left
			if(transform.localScale.x < 0)
			{
				//adjust the angle of bullet to 180
				savedEulerAngle.z = savedEulerAngle.z + 180;
			}

			// The bullet takes firingPosition's rotation, turned 180 degrees when the cannon is
			// flipped by a negative x scale; for example 20 becomes 200, so it heads left.
			GameObject bulletClone = Instantiate(bulletPrefab, firingPosition.transform.position, Quaternion.Euler(savedEulerAngle)).gameObject;
			BaseBullet baseBullet = bulletClone.GetComponent<BaseBullet>();

			// Owner lets BaseBullet ignore hits on this cannon, so the prefab must carry a
			// BaseBullet.
			baseBullet.owner = this.gameObject;
		}

		if(firingEffectPrefab != null)
		{
			Transform firingEffectClone = Instantiate(firingEffectPrefab, firingPosition.transform.position, 
				Quaternion.identity);
			// Copying the scale mirrors the effect along with the cannon.
			firingEffectClone.localScale = this.transform.localScale;
		}

		currentDelayTime = delayAfterFire;
	}

	public bool IsFinishCoolDown()
	{
		// True once the countdown reaches zero or below, and true before the first shot, since the
		// delay starts at zero.
		return currentDelayTime <= 0;
	}
}
