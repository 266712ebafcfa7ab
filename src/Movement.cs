/*
 * Moves a unit along its local x axis and ramps its speed up from zero after each change of
 * direction. The enum values -1, 0 and 1 act as the sign of motion, and that sign is reversed when
 * the unit is mirrored.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    public enum MoveDirection
    {
        MOVE_BACKWARD = -1,
        MOVE_STOP,
        MOVE_FORWARD,
    }

    [Header("Objects")]
    public MoveDirection currentDirection;
    public GameObject frontwheel;
    public GameObject backwheel;

    public PoweredObject frontPower;
    public PoweredObject backPower;

    [Header("Values")]
    public float maximumSpeed = 5;
    private float acc = 10.0f;
    private float speed = 0.0f;

    // Start is called before the first frame update
    void Start()
    {
        frontPower = frontwheel.GetComponent<PoweredObject>();
        backPower = backwheel.GetComponent<PoweredObject>();
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Speed moves by 10 per second toward the direction sign and is clamped to ±maximumSpeed,
        // so from rest it reaches 5 after 0.5 s.
        speed += (GetDirection() * Time.deltaTime * acc);
        speed = Mathf.Min(speed, maximumSpeed);
        speed = Mathf.Max(speed, -maximumSpeed);

        Vector2 newPosition = transform.position + transform.right * GetDirection() * maximumSpeed;
        // The unit advances by |speed| per second; under MOVE_STOP the target point equals the
        // current position, so it stays put.
        transform.position = Vector2.MoveTowards(transform.position, newPosition, Time.fixedDeltaTime * Mathf.Abs(speed));
    }

    int GetDirection()
    {
        int direction = (int)currentDirection;
        if (transform.localScale.x < 0.0f)
        {
            direction *= -1;
        }
        return direction;
    }

    public void ChangeDirection(MoveDirection direction)
    {
        if(direction != currentDirection)
        {
            currentDirection = direction;
            // Resetting speed makes each new direction start from rest.
            speed = 0.0f;
        }
    }
}
