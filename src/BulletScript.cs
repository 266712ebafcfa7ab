/*
 * A bullet built at runtime by MachineGunScript. It destroys itself after five seconds. When it
 * touches a collider whose tag differs from its own, it damages that object's HealthScript if
 * there is one and is destroyed.
 */
using UnityEngine;

public class BulletScript : MonoBehaviour
{
    int damage;
    float life = 5;

	void Start()
    {
        // Forced to trigger so OnTriggerEnter2D runs instead of a physical collision.
        this.GetComponent<Collider2D>().isTrigger = true;
    }

    void Update ()
    {
        // life counts down in seconds from 5.
        life -= Time.deltaTime;
        //TIMER BULLET and destroy
        if (life <= 0)
            Destroy(this.gameObject);
    }

    public void SetDamage(int _D)
    {
        damage = _D;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        //target not same, can damage
        if (col.tag != this.tag)
        {
            if (col.gameObject.GetComponent<HealthScript>() != null)
            {
                col.gameObject.GetComponent<HealthScript>().TakeDamage(damage);
                print(col.gameObject.GetComponent<HealthScript>().GetHealth());
            }
            Destroy(this.gameObject);
        }
    }
}
