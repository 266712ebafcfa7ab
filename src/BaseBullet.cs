/*
 * Damages whatever the bullet touches, unless it is the object that fired it, and then removes the
 * bullet. Cannon sets owner when it spawns one.
 */
using UnityEngine;

public class BaseBullet : MonoBehaviour
{
    public int damage;
    [HideInInspector]
    public GameObject owner;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (this.gameObject.activeSelf && other.gameObject != owner)
        {
            // Deactivating first makes the activeSelf check fail for any further trigger before
            // the deferred Destroy runs.
            this.gameObject.SetActive(false);
            if (other.gameObject.GetComponent<HealthScript>() != null)
            {
                other.gameObject.GetComponent<HealthScript>().TakeDamage(damage);

                print(other.gameObject.GetComponent<HealthScript>().GetHealth());
            }
            Destroy(gameObject);
        }
    }
}
