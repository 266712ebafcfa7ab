/*
 * Drives one unit by turning Command values into calls on its Movement, Cannon, Rocket and
 * MachineGun components. In realtime mode, commands queued with AddCommand all run on the next
 * fixed step. Otherwise SetCommandText loads a colon-separated program into the sibling
 * CommandList, and one command runs every tick seconds until a NONE ends it.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeadControl : MonoBehaviour
{
    public TextMesh playerNamePrefab;
    [HideInInspector]
    private CommandList _commandObject;
    /// <summary>
    /// Finds the component on the same GameObject on first use and caches it; Unity's null check
    /// also forces a new lookup after the component is destroyed.
    /// </summary>
    public CommandList commandObject {
        get {
            if(_commandObject == null)
            {
                _commandObject = gameObject.GetComponent<CommandList>();
            }
            return _commandObject;
        }
    }
    private Movement _movementObject;
    public Movement movementObject {
        get {
            if (_movementObject == null)
            {
                _movementObject = gameObject.GetComponent<Movement>();
            }
            return _movementObject;
        }
    }
    private Cannon _cannonObject;
    public Cannon cannonObject {
        get {
            if (_cannonObject == null)
            {
                _cannonObject = gameObject.GetComponent<Cannon>();
            }
            return _cannonObject;
        }
    }
    private Rocket _rocketObject;
    public Rocket rocketObject {
        get {
            if (_rocketObject == null)
            {
                _rocketObject = gameObject.GetComponent<Rocket>();
            }
            return _rocketObject;
        }
    }
    private MachineGun _machineGunObject;
    public MachineGun machineGunObject {
        get {
            if (_machineGunObject == null)
            {
                _machineGunObject = gameObject.GetComponent<MachineGun>();
            }
            return _machineGunObject;
        }
    }
    public float tick = 1.0f;
    private bool isExecute = false;
    private float waitingTime = 0.0f;

    public bool realtimeExecute = true;

    /// <summary>
    /// Shared by all instances: each head is added in Start and removed in OnDestroy.
    /// </summary>
    public static List<HeadControl> headList = new List<HeadControl>();

    private string currentCommandText = string.Empty;
    private List<CommandList.Command> realTimeQueue = new List<CommandList.Command>();

    public void SetCommandText(string text)
    {
        currentCommandText = text;
        commandObject.SetCommandList(text);
        isExecute = true;
    }

    public void AddCommand(CommandList.Command command)
    {
        realTimeQueue.Add(command);
    }

    // Start is called before the first frame update
    void Start()
    {
        headList.Add(this);
        CreatePlayerName(gameObject.name);
    }

    void CreatePlayerName(string name = "")
    {
        TextMesh newName = Instantiate(playerNamePrefab, transform.position + (Vector3.down * 2), Quaternion.identity);
        newName.transform.parent = transform;
        newName.text = name;
    }

    private void OnDestroy()
    {
        headList.Remove(this);
    }

    public bool HaveCommands()
    {
        // Stays true after the program ends, since only SetCommandText changes the text.
        return currentCommandText.Length == 0 ? false : true;
    }
    // Update is called once per frame
    void FixedUpdate()
    {
        if (realtimeExecute)
        {
            RealTimeUpdate();
            return;
        }

        NonRealtimeUpdate();
    }

    void RealTimeUpdate()
    {
        // Runs every queued command in the order it arrived within one step, so when several
        // movement commands are queued the last one decides; the queue is then emptied.
        foreach (CommandList.Command currentCommand in realTimeQueue)
        {
            DoCommand(currentCommand);
        }
        realTimeQueue.Clear();
    }

    void NonRealtimeUpdate()
    {

        if (!isExecute)
            return;

        // The first command runs on the first step. After that, waitingTime gains tick and loses
        // fixedDeltaTime per step, so with tick 1.0 and a 0.02 step the next pop comes about 50
        // steps later. Adding tick rather than assigning it carries any overshoot into the next
        // wait.
        if (waitingTime <= 0.0f)
        {
            waitingTime += tick;
            CommandList.Command currentCommand = commandObject.PopFirstCommand();

            DoCommand(currentCommand);
        }
        else
        {
            waitingTime -= Time.fixedDeltaTime;
        }
    }

    void DoCommand(CommandList.Command currentCommand)
    {
        // Moving forward needs power on the back wheel, and moving backward needs power on the
        // front wheel; without that power the command does nothing.
        if (currentCommand == CommandList.Command.MOVE_FORWARD && movementObject.backPower.GetPower() > 0)
        {
            movementObject.ChangeDirection(Movement.MoveDirection.MOVE_FORWARD);
        }
        else if (currentCommand == CommandList.Command.MOVE_BACKWARD && movementObject.frontPower.GetPower() > 0)
        {
            movementObject.ChangeDirection(Movement.MoveDirection.MOVE_BACKWARD);
        }
        else if (currentCommand == CommandList.Command.STOP_MOVING)
        {
            movementObject.ChangeDirection(Movement.MoveDirection.MOVE_STOP);
        }
        else if (currentCommand == CommandList.Command.FIRE_CANNON)
        {
            // A weapon fires only when its cooldown is over and its PoweredObject reports power
            // above zero.
            if (cannonObject.IsFinishCoolDown() && cannonObject.power.GetPower() > 0)
            {
                cannonObject.Fire();
            }
        }
        else if (currentCommand == CommandList.Command.FIRE_ROCKET)
        {
            if (rocketObject.IsFinishCoolDown() && rocketObject.power.GetPower() > 0)
            {
                rocketObject.Fire();
            }
        }
        else if (currentCommand == CommandList.Command.FIRE_MACHINEGUN)
        {
            if (machineGunObject.IsFinishCoolDown() && machineGunObject.power.GetPower() > 0)
            {
                machineGunObject.Fire();
            }
        }
        else if (currentCommand == CommandList.Command.NONE)
        {
            // PopFirstCommand also returns NONE once the program runs out, so reaching the end
            // halts the unit and stops execution.
            movementObject.ChangeDirection(Movement.MoveDirection.MOVE_STOP);
            isExecute = false;
        }
    }

    /// <summary>
    /// True while a programmed list is still running.
    /// </summary>
    public bool IsExecuting()
    {
        return isExecute;
    }
}
