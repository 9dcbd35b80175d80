/*
 * Kills any player or enemy that touches this object. It plays the victim's EnemyDead animation
 * and destroys it after 0.4 seconds; for the player it also sets the shared dead flag and the
 * death-sound flag.
 */
using UnityEngine;

public class IfCollided : MonoBehaviour
{
    private Animation anim;

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player" || collision.gameObject.tag == "Enemy")
        {
            // The Animation component is taken from the colliding object, not from this one.
            anim = collision.gameObject.GetComponent<Animation>();
            anim.Play("EnemyDead");
            Destroy(collision.gameObject, 0.4f);
            if (collision.gameObject.tag == "Player")
            {
                DeadCtrl.isDead = true;
                Enemy.playerDeadAudioPlay = true;
            }
        }
    }
}
