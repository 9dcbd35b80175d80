/*
 * While this scene runs, reloads the tutorial scene on every physics step in which the shared dead
 * flag is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HelperMenuCtrl : MonoBehaviour
{
    void FixedUpdate()
    {
        // 玩家死亡
        if(DeadCtrl.isDead == true)
        {
            // 读取教程场景
            SceneManager.LoadScene("HelperScene");
        }
    }
}
