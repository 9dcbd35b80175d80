/*
 * Runs a repeating spawn timer: with 0.8 seconds left a warning marker appears at a random point
 * in a left or right edge band, and at expiry the marker is removed and an enemy appears on that
 * spot. The next interval shortens as Score.gameScore rises.
 */
using UnityEngine;

public class CreateEnemy : MonoBehaviour
{
    public GameObject prefab;
    private GameObject enemy;
    public GameObject enemyBornWarning;
    private GameObject warning;
    private Vector3 enemyPos;
    public float countTime = 3 ;
    private bool warningIsBorn;
    private int randomNum;
    private float enemySpeedMin = 40f;
    private float enemySpeedMax = 90f;

    private void FixedUpdate()
    {
        countTime -= Time.deltaTime;
        if (countTime <= 0.8 && !warningIsBorn)
        {
            warningIsBorn = true;
            warning = Instantiate(enemyBornWarning);
            // The integer overload excludes 11, giving 1 to 10, so even and odd results pick each
            // side equally often.
            randomNum = Random.Range(1, 11);
            if (randomNum % 2 == 0)
            {
                warning.transform.position = new Vector3(Random.Range(-51f, -40f), Random.Range(-10f, 13f));
            }
            else
            {
                warning.transform.position = new Vector3(Random.Range(30f, 42f), Random.Range(-10f, 13f));
            }
            // Saved because the warning is destroyed before the enemy is placed.
            enemyPos = warning.transform.position;
        }

        if (countTime <= 0)
        {
            Destroy(warning);
            // Intervals: 3 s up to 10000 points, 2.4 s to 30000, 1.8 s to 50000, 1.4 s to 80000,
            // then 1 s.
            if (Score.gameScore <= 10000)
            {
                countTime = 3;
            }
            else if (Score.gameScore > 10000 && Score.gameScore <= 30000)
            {
                countTime = 2.4f;
            }
            else if (Score.gameScore > 30000 && Score.gameScore <= 50000)
            {
                countTime = 1.8f;
            }
            else if (Score.gameScore > 50000 && Score.gameScore <= 80000)
            {
                countTime = 1.4f;
            }
            else
            {
                countTime = 1f;
            }
            enemy = Instantiate(prefab);
            enemy.transform.position = enemyPos;
            warningIsBorn = false;
            // Follow divides the gap by this value, so 40 is the fastest chaser and 90 the
            // slowest.
            enemy.GetComponent<Follow>().followSpeed = Random.Range(enemySpeedMin, enemySpeedMax);
        }
    }
}
