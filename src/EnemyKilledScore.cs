/*
 * Shows the score text and restarts its animation on each physics step while EnemyIfDead2.isKill
 * is true.
 */
using UnityEngine;

public class EnemyKilledScore : MonoBehaviour
{
    public GameObject EnemyKilledScoreText;
    public Animation TextAnim;
    void FixedUpdate()
    {
        if (EnemyIfDead2.isKill)
        {
            // Stop rewinds the clip, so Play starts it from the beginning.
            TextAnim.Stop();
            EnemyKilledScoreText.SetActive(true);
            TextAnim.Play("EnemyKilledScoreText");
        }
    }
}
