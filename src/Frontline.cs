/*
 * Moves an enemy left at its current height through its Rigidbody2D. On touching a Player-tagged
 * object that has a HealthScript, it deals 100 damage and destroys itself.
 */
using UnityEngine;

public class Frontline : MonoBehaviour
{
    private Rigidbody2D rb;
    private Transform target;
    private float speed = 5f;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        // Each frame's step is speed × deltaTime, so at the default speed the enemy covers 5 units
        // per second whatever the frame rate.
        rb.MovePosition(transform.position + (Vector3.left * speed * Time.deltaTime));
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
    /// Scales A - B so its largest signed component is 1; when y is largest, as in (1, 2, 0), the
    /// result is (0.5, 1, 0).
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
            col.gameObject.GetComponent<HealthScript>().TakeDamage(100);
            Destroy(gameObject);
        }
    }
}
