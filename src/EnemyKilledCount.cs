/*
 * Adds this run's killedNum to a total kept in PlayerPrefs; every call adds it again.
 */
using UnityEngine;

public class EnemyKilledCount
{
    public static int count;
    public static void SaveCount()
    {
        if (!PlayerPrefs.HasKey("EnemyKilledCount"))
        {
            // Seeding the missing key makes the read below return the current count.
            PlayerPrefs.SetInt("EnemyKilledCount", count);
        }
        count = PlayerPrefs.GetInt("EnemyKilledCount");
        count += EnemyIfDead2.killedNum;
        PlayerPrefs.SetInt("EnemyKilledCount", count);
    }
}
