// The example: does the engine's part for the game. It builds the "Testing" scene, then turns each
// typed line into clicks, keys, button calls and frames until the input ends.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        TestingScene.Build(args.Contains("programmed"));
        string line;
        while ((line = Console.ReadLine()) != null)
            Do(line, Console.Out);
    }

    public static void Do(string line, TextWriter output)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        if ((command == "click" || command == "rclick" || command == "call") && target == null)
        {
            output.WriteLine(words.Length > 1 ? "no object named " + words[1] : "which object?");
        }
        else if (command == "click" || command == "rclick")
        {
            Input.mousePosition = Camera.main.WorldToScreenPoint(target.transform.position);
            Input.Press(command == "click" ? KeyCode.Mouse0 : KeyCode.Mouse1);
            Engine.Step();
        }
        else if (command == "key" && words.Length == 2 && words[1] == "space")
        {
            Input.Press(KeyCode.Space);
            Engine.Step();
        }
        else if (command == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            Engine.Run(seconds);
        }
        else if (command == "call" && words.Length >= 3)
        {
            Call(target, words[2], words.Length > 3 ? words[3] : null, output);
        }
        else if (command == "show" && words.Length == 1)
        {
            foreach (GameObject gameObject in Engine.objects)
                output.WriteLine(Describe(gameObject));
            output.WriteLine("scene: " + (SceneManager.requestedScene ?? "Testing") + (Application.quitRequested ? ", quit" : ""));
        }
        else if (command != "")
        {
            output.WriteLine("unknown line: " + line);
        }
    }

    /// <summary>
    /// What a button, text field or animation event calls: a public method of one of the object's
    /// scripts, then one frame.
    /// </summary>
    static void Call(GameObject target, string name, string argument, TextWriter output)
    {
        Type[] parameters = argument == null ? Type.EmptyTypes : new[] { typeof(string) };
        MonoBehaviour script = target.GetComponents<MonoBehaviour>().FirstOrDefault(s => s.GetType().GetMethod(name, parameters) != null);
        if (script == null)
        {
            output.WriteLine("no method " + name + (argument == null ? "()" : "(text)") + " on " + target.name);
            return;
        }
        try
        {
            script.GetType().GetMethod(name, parameters).Invoke(script, argument == null ? null : new object[] { argument });
        }
        catch (TargetInvocationException e)
        {
            output.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
        }
        Engine.Step();
    }

    static string Describe(GameObject gameObject)
    {
        Vector3 position = gameObject.transform.position;
        string line = string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.##}, {2:0.##})", gameObject.name, position.x, position.y);
        if (!gameObject.activeSelf)
            line += " inactive";
        foreach (Component component in gameObject.GetComponents<Component>())
        {
            if (component is PoweredObject power)
                line += " power " + power.GetPower() + "/" + power.GetMaxPower();
            else if (component is HealthScript health)
                line += " health " + health.GetHealth();
            else if (component is Slider slider)
                line += " slider " + slider.value + "/" + slider.maxValue;
            else if (component is Text text)
                line += " text \"" + text.text + "\"";
            else if (component is TextMesh label)
                line += " label \"" + label.text + "\"";
            else if (component is HeadControl head && head.IsExecuting())
                line += " running its program";
            else if (component is Movement movement)
                line += " " + movement.currentDirection;
        }
        return line;
    }
}
