using UnityEngine;

[System.Serializable]
public enum Direction
{
    FORWARDS,
    BACKWARDS,
}
public class EnemyScript : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
        
    }

    // Update is called once per frame
    private void Update()
    {
        // Moves one unit per frame, so speed depends on frame rate.
        transform.Translate(Vector2.left);
    }
}
