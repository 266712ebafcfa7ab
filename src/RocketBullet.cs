/*
 * Flies a rocket upward until it touches a trigger named "top". There it turns downward at the
 * stored target x, so it drops onto that point. Touching anything other than its owner deals
 * damage and removes the rocket.
 */
using UnityEngine;

public class RocketBullet : BaseBullet
{
    public Vector2 targetPosition;

    [Header("Values")]
    public float speed = 12.0f;

    public Transform particleObject;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 newPosition = transform.position + transform.right * speed;
        transform.position = Vector2.MoveTowards(transform.position, newPosition, Time.deltaTime * speed);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.name == "top")
        {
            // Facing -90 degrees makes transform.right point down for the descent.
            transform.rotation = Quaternion.Euler(0, 0, -90);
            Vector2 newPosition = transform.position;
            newPosition.x = targetPosition.x;
            transform.position = newPosition;
        }
        else if (gameObject.activeSelf && other.gameObject != owner)
        {
            // Unparents the particle object so its trail lasts 2 seconds after the rocket is gone.
            particleObject.parent = null;
            Destroy(particleObject.gameObject, 2.0f);
            // Deactivating first makes the activeSelf check fail for any further trigger before
            // the deferred Destroy runs.
            gameObject.SetActive(false);
            if (other.gameObject.GetComponent<HealthScript>() != null)
                other.gameObject.GetComponent<HealthScript>().TakeDamage(damage);
            Destroy(gameObject);
        }
    }

}
