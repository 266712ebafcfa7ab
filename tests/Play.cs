using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example's scene as a user does, with typed lines.
/// </summary>
static class Play
{
    public static void Start(bool programmed = false)
    {
        Random.InitState(1);
        TestingScene.Build(programmed);
    }

    public static string Do(params string[] lines)
    {
        StringWriter output = new StringWriter();
        foreach (string line in lines)
            Program.Do(line, output);
        return output.ToString();
    }

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static Vector3 Position(string name) => GameObject.Find(name).transform.position;

    public static int Count(string name) => Engine.objects.Count(g => g.name == name);

    public static List<GameObject> Enemies => Get<EnemyControl>("EnemyControlObject").enemies;

    /// <summary>
    /// Leaves only the first enemy of the named kind, standing still at x on the ground.
    /// </summary>
    public static GameObject OnlyEnemy(string kind, float x)
    {
        GameObject kept = Enemies.First(e => e != null && e.name == kind + "(Clone)");
        foreach (GameObject enemy in Enemies.Where(e => e != kept))
            Object.Destroy(enemy);
        kept.SendMessage("SetSpeed", 0f);
        kept.GetComponent<Rigidbody2D>().MovePosition(new Vector2(x, kept.transform.position.y));
        Engine.Step();
        return kept;
    }
}
