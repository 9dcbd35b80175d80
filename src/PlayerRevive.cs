/*
 * Clears the shared dead flag when the scene starts, and reloads the tutorial scene on any physics
 * step in which the flag is set again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


// 复活
public class PlayerRevive : MonoBehaviour
{
    private void Start()
    {
        DeadCtrl.isDead = false;
    }
    private void FixedUpdate()
    {
        if (DeadCtrl.isDead == true)
        {
            SceneManager.LoadScene("HelperScene");
        }
    }
}
