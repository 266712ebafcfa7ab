/*
 * An engine part that rides on vehicle at offset. While it is powered, it moves the vehicle's
 * Rigidbody2D left for BACKWARDS or right for FORWARDS.
 */
using UnityEngine;

public class MovementScript : MonoBehaviour
{
    public Direction dir;
    PoweredObject power;
    public GameObject vehicle;
    public Vector3 offset;
    float speed = 10;

	void Start()
    {
        power = this.GetComponent<PoweredObject>();
	}

	void Update ()
    {
        transform.position = vehicle.transform.position + offset; ;
        //vehicle forward
        if (dir == Direction.BACKWARDS && power.GetPower() > 0)
            vehicle.GetComponent<Rigidbody2D>().MovePosition(vehicle.transform.position + Vector3.left * speed * power.GetPower() * Time.deltaTime);
        // The speed is 10 units per second times power, so power 2 moves 20 units per second.
        if (dir == Direction.FORWARDS && power.GetPower()>0)
            vehicle.GetComponent<Rigidbody2D>().MovePosition(vehicle.transform.position + Vector3.right * speed * power.GetPower() * Time.deltaTime);
    }
}
