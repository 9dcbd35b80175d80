/*
 * Sets up a survival run: loads the saved lifetime kill total, resets this run's kill count, and
 * spawns the selected player prefab.
 */
using UnityEngine;
using UnityEngine.UI;

public class SurvivalInitialization : MonoBehaviour
{
    public GameObject[] playerPrefab;

    // Start is called before the first frame update
    void Start()
    {
        //保证击杀数不会被初始化
        if (PlayerPrefs.HasKey("EnemyKilledCount"))
        {
            EnemyIfDead2.totalKilledNumber = PlayerPrefs.GetInt("EnemyKilledCount");
        }
        else
        {
            EnemyIfDead2.totalKilledNumber = 0;
        }
        EnemyIfDead2.killedNum = 0;

        foreach (var i in playerPrefab){
            // Every prefab whose name matches is spawned; with no match, no player appears.
            if(i.name == PlayerSelect.playerName){
                GameObject p = Instantiate(i, new Vector3(-5f, -20f, 0f), Quaternion.identity);
                // Renaming removes Unity's "(Clone)" suffix.
                p.name = PlayerSelect.playerName;
            }
        }
    }
}
