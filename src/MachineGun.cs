/*
 * Aims a gun at enemies found inside scanRadius on each fixed step, and fires bullets at a fixed
 * rate while a burst is active. Fire starts a burst that Invoke ends after activateBlock seconds,
 * and IsFinishCoolDown is true only between bursts.
 */
using System.Collections.Generic;
using UnityEngine;

public class MachineGun : MonoBehaviour
{
    public LayerMask senseMask;

    [Header("Values")]
    public float activateBlock = 2f;
    public float scanRadius = 10f;
    public float rateOfFire = 0.5f;

    [Space(5)]
    public bool isActivate = false;

    [Space(5)]
    public PoweredObject power;
    public GameObject gunObject;
    public Transform firingPostition;
    public Transform bulletPrefab;

    private float waitingCounter;

    private List<Transform> enemyList;
    private Transform targetObject;
    // Start is called before the first frame update
    void Start()
    {
        // Replaces any inspector value with the gun's PoweredObject, which HeadControl checks
        // before it calls Fire.
        power = gunObject.GetComponent<PoweredObject>();
        enemyList = new List<Transform>();

        // Starting the counter full makes the first bullet leave on the first active step.
        waitingCounter = rateOfFire;
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        Transform currentEnemy = GetCurrentEnemy();
        float rotationZ = 0.0f;
        if (currentEnemy != null)
        {
            Vector2 direction = currentEnemy.position - gunObject.transform.position;
            rotationZ = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
            // A mirrored unit faces the other way, so the aim angle is turned by 180 degrees.
            if (transform.localScale.x < 0)
            {
                rotationZ += 180;
            }
        }
        // Turns at most 180 degrees per second; with no target the gun swings back to angle 0.
        gunObject.transform.rotation = Quaternion.RotateTowards(gunObject.transform.rotation, Quaternion.Euler(0, 0, rotationZ), Time.fixedDeltaTime * 180);

        if (isActivate)
        {
            // Subtracting rateOfFire keeps the leftover time. With a 0.5 s rate and a 2 s burst,
            // shots come at roughly 0, 0.5, 1.0 and 1.5 s. The counter grows only while active, so
            // its remainder carries into the next burst.
            if (waitingCounter >= rateOfFire)
            {
                waitingCounter -= rateOfFire;
                FireBullet();
            }

            waitingCounter += Time.fixedDeltaTime;
        }

    }

    void FireBullet()
    {
        if (bulletPrefab != null)
        {
            float angle = gunObject.transform.rotation.eulerAngles.z;
            if (transform.localScale.x < 0)
            {
                angle += 180;
            }
            BaseBullet newBullet = Instantiate(bulletPrefab, firingPostition.position, Quaternion.Euler(0, 0, angle)).gameObject.GetComponent<BaseBullet>();
            if (newBullet != null)
            {
                newBullet.owner = gameObject;
            }
        }
    }

    Transform GetCurrentEnemy()
    {
        SensingEnemy();

        if (enemyList.Count == 0)
            return null;

        // Keeps the current target while it stays in range; otherwise switches to the first sensed
        // object.
        if (targetObject == null)
        {
            targetObject = enemyList[0];
        }
        else if (!enemyList.Contains(targetObject))
        {
            targetObject = enemyList[0];
        }

        return targetObject;
    }

    void SensingEnemy()
    {

        Collider2D[] cols = Physics2D.OverlapCircleAll(transform.position, scanRadius, senseMask);

        enemyList.Clear();
        foreach (Collider2D col in cols)
        {
            // Skips this object's own colliders and adds each sensed object once, even when it has
            // several colliders.
            if (col.gameObject != gameObject && !enemyList.Contains(col.gameObject.transform))
            {
                enemyList.Add(col.transform);
            }
        }
    }

    public void Fire()
    {
        Activate();
        Invoke("DeActivate", activateBlock);
    }

    void Activate()
    {
        isActivate = true;
    }

    void DeActivate()
    {
        isActivate = false;
    }

    public bool IsFinishCoolDown()
    {
        return !isActivate;
    }
}
