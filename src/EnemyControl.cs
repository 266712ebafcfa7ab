/*
 * Spawns enemies from randomly picked prefabs and gives each the player as its target. It also
 * counts a score of seconds survived, and that score shortens the interval between spawns.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class EnemyControl : MonoBehaviour
{
    public List<GameObject> enemies = new List<GameObject>();
    public GameObject[] enemyPrefabs;
    public Transform player;

    private float timer = 0;
    private float score = 0f;
    public Text scorecounter;

    // Start is called before the first frame update
    void Start()
    {
        float _X = -45;

        // i starts at 20 and steps by a random 5.0 to 10.0 (an integer from 50 to 100 times 0.1),
        // so the first row sits from x = -25 up to just below x = 45.
        for (float i = 20; i < 90; i += UnityEngine.Random.Range(50, 101) * 0.1f)
        {
            int _Pick = UnityEngine.Random.Range(0, enemyPrefabs.Length);
            NewEnemy(enemyPrefabs[_Pick], new Vector3(_X + i, 1, 0), _Pick);
        }
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;

        score += Time.deltaTime;
        scorecounter.text = ((int)score).ToString();

        // The interval is 5 / (score × 0.01) = 500 / score seconds: 5 s at score 100 and 1 s at
        // score 500.
        if (timer >= 5 / (score * 0.01f))
        {
            timer = 0;
            int _Pick = UnityEngine.Random.Range(0, enemyPrefabs.Length);
            NewEnemy(enemyPrefabs[_Pick], new Vector3(45, 1, 0), _Pick);
        }
    }

    private void NewEnemy (GameObject _Pre, Vector3 _Pos, int _I)
    {
        GameObject _Inst = Instantiate(_Pre, _Pos, Quaternion.identity);
        // Calls SetTarget on each component of the new instance that defines it.
        _Inst.SendMessage("SetTarget", player);

        enemies.Add(_Inst);
    }
}
