/*
 * Fills the information screen on start with the chosen character sprite and the saved name, or a
 * prompt when no name is saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class InformationStart : MonoBehaviour
{
    public Image playerChoosed;
    public Text userName;
    private void Start()
    {
        playerChoosed.GetComponent<Image>().sprite = PlayerSelect.gameCharacterChoosed;
        if (PlayerPrefs.HasKey("userName"))
        {
            userName.text = PlayerPrefs.GetString("userName");
        }
        else
        {
            userName.text = "取个名字吧";
        }
    }
}
