/*
 * A turret that rides on vehicle at offset. It locks onto the nearest enemy in EnemyControl's
 * list, aims at it and fires BulletScript bullets. Both the rate and the launch speed of those
 * bullets scale with its PoweredObject's power. With zero power it still aims but never fires.
 */
using UnityEngine;
using UnityEngine.UI;

public class MachineGunScript : MonoBehaviour
{
    EnemyControl EC;
    GameObject target;
    public Camera camera;

    public GameObject bullet;
    public int damage;
    public float range;
    public float reload;
    float timer;
    public GameObject vehicle;
    public Vector3 offset;

    PoweredObject power;
    public Text modeDisplay;

	void Start()
    {
        // Requires a scene object named EnemyControlObject that carries an EnemyControl.
        EC = GameObject.Find("EnemyControlObject").GetComponent<EnemyControl>();
        // Starting at reload lets the first shot go soon after power and a target both exist.
        timer = reload;

        power = this.GetComponent<PoweredObject>();
	}

	void Update ()
    {
        transform.position = vehicle.transform.position + offset;

        if (Input.GetKeyDown(KeyCode.Space))
        {
        }

        timer += Time.deltaTime;
        // A target is kept until it is destroyed; only then is the list scanned again, so a closer
        // enemy appearing later does not take the aim.
        if (target == null)
        {
            for (int i = 0; i < EC.enemies.Count; i++)
            {
                // Destroyed enemies still in the list are skipped.
                if (EC.enemies[i] == null)
                    continue;
                if (target == null || Vector3.Distance(this.gameObject.transform.position, EC.enemies[i].transform.position) < Vector3.Distance(this.gameObject.transform.position, target.transform.position))
                {
                    target = EC.enemies[i];
                }
            }
        }
        else
        {
            Vector3 enemyPos = target.transform.position;
            float distance = Vector3.Distance(this.gameObject.transform.position, target.transform.position);
            float heightDiff = enemyPos.y - transform.position.y;

            // Asin of height difference over distance is the elevation angle; the -90 turns the up
            // axis toward it, so a level target gives -90 and up points right.
            transform.rotation = Quaternion.Euler(0, 0, -90 + Mathf.Asin(heightDiff / distance) * Mathf.Rad2Deg);
        }

        // The wait is reload divided by power; for example reload 1 with power 2 gives a shot
        // every 0.5 seconds.
        if (power.GetPower() > 0 && timer > reload * Mathf.Pow(power.GetPower(), -1) && target!=null)
        { 
            GameObject bul = GameObject.Instantiate(bullet, this.transform.position, Quaternion.identity);
            bul.AddComponent<Rigidbody2D>();
            bul.GetComponent<Rigidbody2D>().gravityScale = 0;
            bul.GetComponent<Rigidbody2D>().mass = 1;
            bul.AddComponent<BulletScript>();
            bul.GetComponent<BulletScript>().SetDamage(damage);
            // The bullet takes this turret's tag so BulletScript spares objects that share it.
            bul.tag = this.tag;
            // Mass is 1, so the impulse is 1000 times power times fixedDeltaTime, and doubling power
            // doubles launch speed.
            bul.GetComponent<Rigidbody2D>().AddForce(this.transform.up * 1000 * power.GetPower() * Mathf.Pow( bul.GetComponent<Rigidbody2D>().mass, -1) * Time.fixedDeltaTime, ForceMode2D.Impulse);
            timer = 0;
        }
    }
}
