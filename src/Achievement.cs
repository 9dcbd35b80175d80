/*
 * Shared unlock flags for achievements, one per numbered slot.
 */
using UnityEngine;

public class Achievement
{
    public static bool[] achivement = new bool[25];
}
