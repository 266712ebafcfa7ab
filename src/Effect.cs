/*
 * Hides and then destroys its object; a repeat call after hiding does nothing.
 */
using UnityEngine;

public class Effect : MonoBehaviour
{
    public void AnimEnd()
    {
        if(gameObject.activeSelf == true)
        {
            gameObject.SetActive(false);
            Destroy(gameObject);
        }
    }
}
