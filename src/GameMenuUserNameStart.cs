using UnityEngine;
using UnityEngine.UI;

public class GameMenuUserNameStart : MonoBehaviour
{
    public Text userName;
    // Start is called before the first frame update
    void Start()
    {
        // Shows the saved name, or a prompt to choose one.
        if(PlayerPrefs.HasKey("userName"))
        {
            userName.text = PlayerPrefs.GetString("userName");
        }
        else
        {
            userName.text = "取个名字吧";
        }
    }
}
