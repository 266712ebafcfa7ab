/*
 * An enemy that walks left and, while its target is within range, fires a bullet every 5 seconds.
 * The bullet is built at runtime as a gravity-free Rigidbody2D of mass 1 with a BulletScript set
 * to 10 damage and this enemy's tag. Touching a Player-tagged object that has a HealthScript deals
 * 25 damage and destroys the Ranger.
 */
using UnityEngine;

public class Ranger : MonoBehaviour
{
    private Rigidbody2D rb;
    private Transform target;
    public GameObject bullet;
    private float speed = 5f;
    private float range = 20f;
    /// <summary>
    /// Starting the timer at 5 lets the first shot go as soon as a target is in range.
    /// </summary>
    private float timer = 5;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        rb.MovePosition(transform.position + (Vector3.left * speed * Time.deltaTime));
        // Shooting needs a target set through SetTarget; with none, the enemy only walks.
        if(timer > 5 && target != null && Vector3.Distance(transform.position, target.position) <= range)
        {
            GameObject _G = Instantiate(bullet, transform.position, Quaternion.identity);
            _G.AddComponent<Rigidbody2D>();
            _G.GetComponent<Rigidbody2D>().gravityScale = 0;
            _G.GetComponent<Rigidbody2D>().mass = 1;
            _G.AddComponent<BulletScript>();
            _G.GetComponent<BulletScript>().SetDamage(10);
            _G.tag = tag;
            // Impulse of 250 divided by mass 1, times fixedDeltaTime, so the bullet's speed does not
            // depend on the frame time of the firing frame.
            _G.GetComponent<Rigidbody2D>().AddForce((Vector3.left * 250) * Mathf.Pow(_G.GetComponent<Rigidbody2D>().mass, -1) * Time.fixedDeltaTime, ForceMode2D.Impulse);
            timer = 0;
        }
    }

    private void OnDestroy()
    {
    }

    public void SetTarget (Transform _T)
    {
        target = _T;
    }

    public void SetSpeed(float _S)
    {
        speed = _S;
    }

    /// <summary>
    /// Scales A - B so its largest signed component is 1; for example, (6, 3, -3) gives (1, 0.5,
    /// -0.5).
    /// </summary>
    public Vector3 GetDirection (Vector3 _A, Vector3 _B)
    {
        Vector3 _D = _A - _B;
        Vector3 _R = Vector3.zero;

        if (_D.x >= _D.y && _D.x >= _D.z)
        {
            _R = new Vector3(_D.x / _D.x, _D.y / _D.x, _D.z / _D.x);
        }
        else if (_D.y >= _D.x && _D.y >= _D.z)
        {
            _R = new Vector3(_D.x / _D.y, _D.y / _D.y, _D.z / _D.y);
        }
        else if (_D.z >= _D.x && _D.z >= _D.y)
        {
            _R = new Vector3(_D.x / _D.z, _D.y / _D.z, _D.z / _D.z);
        }
        return _R;
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.tag == "Player" && col.gameObject.GetComponent<HealthScript>() != null)
        {
            col.gameObject.GetComponent<HealthScript>().TakeDamage(25);
            Destroy(gameObject);
        }
    }
}
