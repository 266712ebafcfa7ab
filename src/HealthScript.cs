using UnityEngine;

public class HealthScript : MonoBehaviour
{
    public int MaxHealth;
    /// <summary>
    /// A float so the damage and heal amounts can be added without casting.
    /// </summary>
    private float health;

    // Start is called before the first frame update
    void Start()
    {
        health = MaxHealth;
    }

    // Update is called once per frame
    void Update()
    {
        // Death is checked each frame, so the object is destroyed the frame after health reaches
        // zero or below.
        if (health <= 0)
        {
            Destroy(gameObject);
        }
    }

    public float GetHealth()
    {
        return health;
    }

    public void TakeDamage(int _D)
    {
        health -= _D;
    }

    public void Heal(int _H)
    {
        health += _H;
    }
}
