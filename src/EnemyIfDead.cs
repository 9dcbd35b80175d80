/*
 * On touching the Player, removes the first BoxCollider2D found here or below so the hit lands
 * once, then takes 10 HP, enough to kill a default EnemyCtrl.
 */
using UnityEngine;

public class EnemyIfDead : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            Destroy(GetComponentInChildren<BoxCollider2D>());
            gameObject.GetComponentInParent<EnemyCtrl>().HP -= 10;
            Debug.Log("敌人生命-10");
        }
    }
}
