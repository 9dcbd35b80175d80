/*
 * Destroys this object once HP drops to zero or below.
 */
using UnityEngine;

public class EnemyCtrl : MonoBehaviour
{
    public float HP = 10;
    private void Update()
    {
        if (HP <= 0)
        {
            Destroy(gameObject);
            Debug.Log("敌人死亡");
        }
    }
}
