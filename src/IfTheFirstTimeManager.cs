/*
 * Shows the helper button until the player dismisses it once. Dismissing it stores a NotFirstTime
 * key, and only the key's presence is checked, not its value.
 */
using UnityEngine;

public class IfTheFirstTimeManager : MonoBehaviour
{
    public GameObject helperBut;
    private void Awake()
    {
        if (PlayerPrefs.HasKey("NotFirstTime"))
        {
            return;
        }
        else
        {
            helperBut.SetActive(true);
        }
    }

    public void CancelHelperBut()
    {
        helperBut.SetActive(false);
        PlayerPrefs.SetInt("NotFirstTime", 1);
    }
}
