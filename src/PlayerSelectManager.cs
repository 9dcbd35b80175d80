/*
 * Stores the sprite of the clicked character button in a static field, so it outlives the scene
 * change, then loads the game menu.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerSelectManager : MonoBehaviour
{
    public static Sprite characterChoosed;
    public void Select()
    {
        characterChoosed = EventSystem.current.currentSelectedGameObject.GetComponent<Image>().sprite;
        SceneManager.LoadSceneAsync("GameMenu");
    }
}
