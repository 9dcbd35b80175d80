/*
 * Resets per-run state when a scene holding this object loads, and restarts survival mode on
 * request.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

//游戏管理器
public class GameManager : MonoBehaviour
{
    private static GameManager instance;
    private void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
        }
        instance = this;
        // 时间等于1
        Time.timeScale = 1;
        DeadCtrl.isDead = false;
    }

    public void RestartGame()
    {
        // 进入生存界面前把上一局消灭敌人数重置为0
        EnemyIfDead2.killedNum = 0;
        // The kill count is zeroed first, so the new run starts counting from 0.
        SceneManager.LoadScene("SurvivalScene");
    }
}
