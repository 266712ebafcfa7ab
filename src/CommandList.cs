/*
 * Holds a sequence of Command values and hands them out one at a time through an index cursor. The
 * list can be set directly or rebuilt from the colon-separated text that ExportCommads writes, and
 * each reload rewinds the cursor.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class CommandList : MonoBehaviour
{
    [System.Serializable]
    public enum Command
    {
        NONE,
        MOVE_FORWARD,
        MOVE_BACKWARD,
        STOP_MOVING,
        FIRE_CANNON,
        FIRE_ROCKET,
        FIRE_MACHINEGUN,
    }
    public List<Command> list;
    private int currentIndex;


    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Writes each command's integer value followed by a colon, so [MOVE_FORWARD, FIRE_CANNON]
    /// becomes "1:4:".
    /// </summary>
    public string ExportCommads()
    {
        string convertString = string.Empty;
        foreach(Command com in list)
        {
            convertString += (int)com + ":";
        }
        return convertString;
    }

    public void SetCommandList(List<Command> newList)
    {
        currentIndex = 0;
        list = newList;
    }

    public void SetCommandList(string newList)
    {
        currentIndex = 0;
        list.Clear();

        string[] commands = newList.Split(new string[] { ":" }, System.StringSplitOptions.None);

        foreach(string c in commands)
        {
            // Skips the empty piece after a trailing colon: "1:4:" splits into "1", "4" and "".
            if (c.Length == 0)
                continue;

            int commandInt = int.Parse(c);
            list.Add((Command)commandInt);
        }
    }

    /// <summary>
    /// Advances the cursor without removing items, and returns NONE once past the end.
    /// </summary>
    public Command PopFirstCommand()
    {
        Command command = Command.NONE;

        if (currentIndex < list.Count)
            command = list[currentIndex++];

        return command;
    }
}
