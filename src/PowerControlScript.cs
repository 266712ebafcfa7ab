/*
 * Shares a pool of three power units among PoweredObjects. In power control mode, a left click on
 * one moves a unit into it and a right click moves one back. Space toggles the mode and its label.
 * The pool changes only when the PoweredObject accepts the change, so units are kept in balance.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerControlScript : MonoBehaviour
{
    int totalPower;
    public Slider TotalPowerDisplay;
    public Text modeDisplay;
    bool powerControlMode = true;
    int maxTotalPower = 3;
    // Use this for initialization
    void Start()
    {
        totalPower = maxTotalPower;

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            if (powerControlMode)
            {
                powerControlMode = false;
                modeDisplay.text = "";

            }
            else
            {
                powerControlMode = true;
                modeDisplay.text = "Power Control Mode";

            }
        }

        // Casts from the world point under the mouse to find the collider being clicked.
        RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector3.forward);
        if (hit && powerControlMode && hit.collider.gameObject.GetComponent<PoweredObject>() != null)
        {
            // A left click adds power only while the pool still has units.
            if (Input.GetKeyDown(KeyCode.Mouse0) && totalPower>0)
            {
                bool isInc = hit.collider.gameObject.GetComponent<PoweredObject>().IncreasePower();

               
                if (isInc)
                    totalPower--;
            }
            if (Input.GetKeyDown(KeyCode.Mouse1))
            {
           
                bool isDec = hit.collider.gameObject.GetComponent<PoweredObject>().DecreasePower();
                if (isDec)
                    totalPower++;
            }
        }
        // The slider is refreshed from the pool every frame.
        TotalPowerDisplay.maxValue = maxTotalPower;
        TotalPowerDisplay.value = totalPower;
    }
}
