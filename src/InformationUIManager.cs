/*
 * Handles naming the player: a button opens the input panel, SentName checks the typed name and
 * saves it to PlayerPrefs, and tip images report errors until their close buttons hide them.
 * Saving also sets isNamed, which stops the panel from opening again.
 */
using UnityEngine;
using UnityEngine.UI;

public class InformationUIManager : MonoBehaviour
{
    public Text nameButton;
    public GameObject NameInputPanel;
    public Text nameText;
    public GameObject InternetErrorTipImg;
    public GameObject DoubleNameTipImg;
    public GameObject SpaceNameTip;

    public void SentName()
    {
        string tmpUserName = nameText.text;
        // An empty field does nothing and shows no tip.
        if (tmpUserName.Length == 0)
        {
            return;
        }
        // Only the space character is rejected; other whitespace passes.
        if (tmpUserName.IndexOf(' ') != -1)
        {
            SpaceNameTip.SetActive(true);
            return;
        }
        // Without the user list (not loaded, or the request failed) a taken name can't be told, so
        // the network tip shows instead.
        if (InternetStart.localUsers == null)
        {
            InternetErrorTipImg.SetActive(true);
            return;
        }
        // The match is exact and case sensitive, so a name that differs only in case is accepted.
        foreach (var i in InternetStart.localUsers)
            if (i.userName == tmpUserName)
            {
                DoubleNameTipImg.SetActive(true);
                return;
            }
        nameButton.text = tmpUserName;
        PlayerPrefs.SetString("userName", nameButton.text);
        PlayerPrefs.SetInt("isNamed", 1);
    }

    public void NameInputPanelSetTrue()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            InternetErrorTipImg.SetActive(true);
            return;
        }
        // Only the key's presence counts, so after one successful SentName the panel stays closed.
        if (PlayerPrefs.HasKey("isNamed"))
        {
            return;
        }
        NameInputPanel.SetActive(true);
    }

    public void NameInputPanelSetFalse()
    {
        NameInputPanel.SetActive(false);
    }

    public void InternetErrorTipImgSetFalse()
    {
        InternetErrorTipImg.SetActive(false);
    }

    public void DoubleNameTipImgSetFalse()
    {
        DoubleNameTipImg.SetActive(false);
    }
}
