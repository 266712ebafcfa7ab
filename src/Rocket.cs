/*
 * Launches one rocket at a time toward a sensed enemy, then blocks further launches for
 * delayAfterFire seconds. Fire picks or reuses a target, spawns the rocket pointing up with a copy
 * of the target's position, and hides the loaded-rocket sprite. It then schedules CoolDown to show
 * the sprite again and allow the next launch.
 */
using UnityEngine;

public class Rocket : MonoBehaviour
{
    public PoweredObject power;
    public Transform rocketPosition;
    public Transform rocketSprite;

    [Header("Values")]
    [Tooltip("Delay before return power")]
    public float delayAfterFire = 2f;
    [Space(5)]
    [Header("Values")]
    public float scanRadius = 50f;
    public LayerMask senseMask;
    [Space(5)]
    public Transform bulletPrefab;

    private Transform targetPosition;

    private bool finishCoolDown = true;

    // Start is called before the first frame update
    void Start()
    {
        power = rocketPosition.GetComponent<PoweredObject>();
    }

    void SensingEnemy()
    {
        // A cached target is reused until it is destroyed; on a fresh scan, the last collider in
        // the result that is not this object wins.
        if (targetPosition == null)
        {
            Collider2D[] cols = Physics2D.OverlapCircleAll(transform.position, scanRadius, senseMask);
            foreach (Collider2D col in cols)
            {
                if (col.gameObject != gameObject)
                {
                    targetPosition = col.transform;
                }
            }
        }
    }

    public void Fire()
    {
        if (!finishCoolDown)
            return;

        SensingEnemy();
        if (bulletPrefab != null)
        {
            // The 90-degree rotation points the rocket up, and RocketBullet later turns it down
            // over the target.
            RocketBullet newBullet = Instantiate(bulletPrefab, rocketPosition.position, Quaternion.Euler(0, 0, 90)).gameObject.GetComponent<RocketBullet>();
            if (newBullet != null)
            {
                if (targetPosition != null)
                {
                    // The position is copied at launch, so the rocket drops where the target was;
                    // with no target it uses the launcher's own position.
                    newBullet.targetPosition = targetPosition.position;
                }
                else
                {
                    newBullet.targetPosition = transform.position;
                }
                newBullet.owner = gameObject;
            }
        }

        if (rocketSprite != null)
        {
            rocketSprite.gameObject.SetActive(false);
        }

        finishCoolDown = false;
        Invoke("CoolDown", delayAfterFire);
    }

    void CoolDown()
    {
        finishCoolDown = true;

        if (rocketSprite != null)
        {
            rocketSprite.gameObject.SetActive(true);
        }
    }

    public bool IsFinishCoolDown()
    {
        return finishCoolDown;
    }
}
