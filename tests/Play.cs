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
    /// Leaves only the first enemies of the named kind, one for each x, standing still there.
    /// </summary>
    public static GameObject[] KeepEnemies(string kind, params float[] xs)
    {
        GameObject[] kept = Enemies.Where(e => e != null && e.name == kind + "(Clone)").Take(xs.Length).ToArray();
        foreach (GameObject enemy in Enemies.Except(kept))
            Object.Destroy(enemy);
        for (int i = 0; i < xs.Length; i++)
        {
            kept[i].SendMessage("SetSpeed", 0f);
            kept[i].GetComponent<Rigidbody2D>().MovePosition(new Vector2(xs[i], kept[i].transform.position.y));
        }
        Engine.Step();
        return kept;
    }
}
