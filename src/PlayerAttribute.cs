/*
 * Holds the player's invincibility flag, which ThornPlane reads and the skill code in PlayerMoveET
 * sets.
 */
using UnityEngine;

public class PlayerAttribute : MonoBehaviour
{
    // 无敌状态
    public bool IsInvincible;
}
