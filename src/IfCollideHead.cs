/*
 * On touching a Ground-tagged object, clears IsGround on the PlayerMoveET found by the PlayerMent
 * tag, so the next jump uses the air-jump branch.
 */
using UnityEngine;

public class IfCollideHead : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Ground")
        {
            GameObject.FindGameObjectWithTag("PlayerMent").GetComponent<PlayerMoveET>().IsGround = false;
        }
    }
}
