/*
 * Breaks a platform when the player touches it: the collider is removed, the break animation flag
 * is set, and the object is destroyed 0.35 seconds later.
 */
using UnityEngine;

public class BrokenPlaneCtrl : MonoBehaviour
{
    public Animator anim;

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            Destroy(gameObject.GetComponent<BoxCollider2D>());
            anim.SetBool("IsBreak", true);
            Destroy(gameObject, 0.35f);
        }
    }
}
