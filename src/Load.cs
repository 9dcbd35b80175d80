/*
 * Loads the GameMenu scene when LoadOverToMenu is called.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Load : MonoBehaviour
{
    public void LoadOverToMenu()
    {
        SceneManager.LoadScene("GameMenu");
    }
}
