/*
 * Ends a player's dash when the player hits this object, by clearing the static flag that
 * PlayerMoveET checks.
 */
using UnityEngine;

public class SprintIfCollide : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Player" && PlayerMoveET.isSprinting)
        {
            PlayerMoveET.isSprinting = false;
        }
    }
}
