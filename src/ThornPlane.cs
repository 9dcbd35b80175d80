/*
 * A hazard: any enemy that touches it dies, and the player dies only when not invincible. A death
 * plays EnemyDead on the victim and destroys it after 0.4 seconds; for the player it also sets the
 * death-sound and dead flags.
 */
using UnityEngine;

public class ThornPlane : MonoBehaviour
{
    private Animation anim;

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Enemy")
        {
            anim = collision.gameObject.GetComponent<Animation>();
            anim.Play("EnemyDead");
            Destroy(collision.gameObject, 0.4f);
        }
        // Reads PlayerAttribute from the player, so the player object needs that component.
        if (collision.gameObject.tag == "Player" && ! collision.gameObject.GetComponent<PlayerAttribute>().IsInvincible)
        {
            anim = collision.gameObject.GetComponent<Animation>();
            anim.Play("EnemyDead");
            Destroy(collision.gameObject, 0.4f);
            Enemy.playerDeadAudioPlay = true;
            DeadCtrl.isDead = true;
        }
    }
}
