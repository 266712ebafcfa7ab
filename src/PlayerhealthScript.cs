/*
 * Shows the attached HealthScript on an optional slider and loads LoseScene once health is zero or
 * below.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayerhealthScript : MonoBehaviour
{
    HealthScript health;
	public Slider display;
	void Start()
    {
        health = this.GetComponent<HealthScript>();
		if (display != null) 
		{
			// The range is set only once, here at start.
			display.maxValue = health.MaxHealth;

		}
	}

	void Update ()
    {
		if (display != null) 
		{
			display.value = health.GetHealth ();
		}

        if (health.GetHealth() <= 0)
        {
            SceneManager.LoadScene("LoseScene");
        }
    }
}
