/*
 * Destroys this object once it reaches y = 26 or above.
 */
using UnityEngine;

public class EnemyIfOut : MonoBehaviour
{
    private void Update()
    {
        if (transform.position.y >= 26)
        {
            Destroy(gameObject);
        }
    }
}
