/*
 * Head collider of an enemy: when the Player touches it the enemy dies, the kill is counted in
 * both static counters and killedScore is added to Score.gameScore; contact with Ground is kept in
 * headIsGround for Follow.
 */
using UnityEngine;

public class EnemyIfDead2 : MonoBehaviour
{
    private Animation anim;
    public static int killedNum;
    public int killedScore = 100;
    public bool headIsGround;
    public static bool isKill;
    public static int totalKilledNumber;

    private void Start()
    {
        anim = GetComponentInParent<Animation>();
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // Both the body's and the head's colliders go, so during the 0.4 s death animation the
            // enemy can neither kill the player nor be counted again.
            Destroy(GetComponentInParent<Follow>().GetComponentInChildren<Enemy>().GetComponentInChildren<BoxCollider2D>());
            Destroy(GetComponentInChildren<BoxCollider2D>());
            anim.Play("EnemyDead");
            Destroy(GetComponentInParent<Follow>().gameObject, 0.4f);
            killedNum++;
            totalKilledNumber++;
            isKill = true;
            Score.gameScore += killedScore;
        }
        if (collision.gameObject.tag == "Ground")
        {
            headIsGround = true;
        }
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Ground")
        {
            headIsGround = false;
        }
    }
}
