/*
 * On a collision with a Ground-tagged object, marks the player as grounded and restores the second
 * jump on the PlayerMoveET found by the PlayerMent tag.
 */
using UnityEngine;

public class IfCollideBody : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Ground")
        {
            // The object is looked up again for each flag. If no object has that tag, the lookup
            // returns null and the call throws.
            GameObject.FindGameObjectWithTag("PlayerMent").GetComponent<PlayerMoveET>().IsGround = true;
            GameObject.FindGameObjectWithTag("PlayerMent").GetComponent<PlayerMoveET>().IsNextJump = true;
        }
    }
}
