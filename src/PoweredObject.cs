/*
 * Holds a power level from 0 to maxPower, changed one unit at a time by PowerControlScript and
 * read by parts such as MachineGunScript and MovementScript. It shows the level on a slider scaled
 * by 100. Upgrade raises the cap, and AddCommand passes its command to the parent HeadControl.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class PoweredObject : MonoBehaviour 
{
    public CommandList.Command command;
    int power = 0;
    int maxPower = 1;
    public Slider Display;
    HeadControl head;

	void Start ()
    {
        head = this.GetComponentInParent<HeadControl>();
        // Display must be assigned. Values are times 100, so power 1 of max 1 shows 100 of 100.
        Display.maxValue = maxPower*100;
		Display.value = power * 100; 
	}
	
	void Update ()
    {
	
	}


    public int GetPower()
    {
        return power;
    }
    public int GetMaxPower()
    {
        return maxPower;
    }
    public void Upgrade()
    {
        // Only the cap grows; the current power stays until it is raised.
        maxPower++;
        Display.maxValue = maxPower * 100;
    }
    public bool IncreasePower()
    {
        // Returning false tells the caller not to take a unit from the pool.
        if (power < maxPower)
        {
            power++;
            print("Increasing Power");
            Display.value = power * 100;
            return true;
        }
        return false;


    }

    public bool DecreasePower()
    {
        if (power > 0)
        {
            power--;
            print("Decreasing Power");
            Display.value = power * 100;
            return true;
        }
        return false;
    }

    public void AddCommand()
    {
        head.AddCommand(command);
        print(command);
    }
}
