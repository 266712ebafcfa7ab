/*
 * Flies a bullet along its facing at speed units per second and destroys it after lifeTime
 * seconds, about 24 units at the defaults.
 */
using UnityEngine;

public class MachineGunBullet : BaseBullet
{
    [Header("Values")]
    public float speed = 12;
    public float lifeTime = 2.0f;

    private float timeCounter;

    // Start is called before the first frame update
    void Start()
    {
    }

    private void FixedUpdate()
    {
        // The target point lies a full speed units ahead, beyond one step's reach, so every step
        // covers fixedDeltaTime × speed.
        Vector2 newPosition = transform.position + transform.right * speed;
        transform.position = Vector2.MoveTowards(transform.position, newPosition, Time.fixedDeltaTime * speed);

        if(timeCounter >= lifeTime)
        {
            gameObject.SetActive(false);
            Destroy(gameObject);
        }
        else
        {
            timeCounter += Time.fixedDeltaTime;
        }
    }
}
