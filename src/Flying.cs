/*
 * Moves an enemy left at a set speed with its height pinned to y = 6. On touching a Player-tagged
 * object that has a HealthScript, it deals 50 damage and destroys itself.
 */
using UnityEngine;

public class Flying : MonoBehaviour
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

        // Rebuilds the position with y forced to 6 on every frame, then steps left by speed ×
        // deltaTime through the Rigidbody2D.
        rb.MovePosition(new Vector3(transform.position.x, 6, transform.position.z) + (Vector3.left * speed * Time.deltaTime));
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
    /// Divides A - B by its largest signed component so that component becomes 1: A - B = (4, 2, 0)
    /// gives (1, 0.5, 0).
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
        if (col.gameObject.tag == "Player" && col.gameObject.GetComponent<HealthScript>() != null)
        {
            col.gameObject.GetComponent<HealthScript>().TakeDamage(50);
            Destroy(gameObject);
        }
    }
}
