/*
 * Holds one static flag, shared across scripts and scene loads, that marks the player as dead.
 */
using UnityEngine;

public class DeadCtrl : MonoBehaviour
{
    public static bool isDead = false;
}
