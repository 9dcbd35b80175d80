/*
 * Uploads the end-of-game score under the saved player name, or shows a tip instead when no name
 * is saved or the device has no network.
 */
using UnityEngine;
using UnityEngine.UI;


public class ScoreUploadManager : MonoBehaviour
{
    public GameObject UploadTipText;
    public GameObject NoNameTipText;
    public GameObject NoInternetTipText;
    private string userName;

    public Text EndScore;




    public void CreateHighScore()
    {
        if(PlayerPrefs.HasKey("userName"))
        {
            
            userName = PlayerPrefs.GetString("userName");
        }
        else
        {
            NoNameTipText.SetActive(true);
            return;
        }

        if(Application.internetReachability == NetworkReachability.NotReachable){
            NoInternetTipText.SetActive(true);
            return;
        }
        if(Application.internetReachability != NetworkReachability.NotReachable)
        {
            // EndScore must hold a whole number for int.Parse; the tip shows without checking the
            // upload's result.
            StartCoroutine(LeaderBoardManager.CreateNewHighScore(userName, int.Parse(EndScore.text)));
            UploadTipText.SetActive(true);
        }
        
    }
}
