/*
 * Shows the saved total kill count, which reads 0 when nothing is saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class MonsterKilledCount : MonoBehaviour
{
    public Text count;
    private void Start()
    {
        count.text = PlayerPrefs.GetInt("EnemyKilledCount").ToString();
    }
}
