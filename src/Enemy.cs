/*
 * Body collider of an enemy: touching a player that is not invincible kills that player, and
 * contact with Ground is kept in bodyIsGround for Follow.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    private Animation anim;
    public bool bodyIsGround;
    public static bool playerDeadAudioPlay;

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player" && (!collision.gameObject.GetComponent<PlayerAttribute>().IsInvincible))
        {
            anim = collision.gameObject.GetComponent<Animation>();
            // Removing the player's head and body colliders first stops further hits during the
            // 0.4 s the death animation plays before the object is destroyed.
            Destroy(collision.gameObject.GetComponentInChildren<IfCollideHead>().GetComponent<BoxCollider2D>());
            Destroy(collision.gameObject.GetComponentInChildren<IfCollideBody>().GetComponent<BoxCollider2D>());
            anim.Play("EnemyDead");
            Destroy(collision.gameObject, 0.4f);
            DeadCtrl.isDead = true;
            playerDeadAudioPlay = true;
        }
        if (collision.gameObject.tag == "Ground")
        {
            bodyIsGround = true;
        }
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Ground")
        {
            bodyIsGround = false;
        }
    }
}
