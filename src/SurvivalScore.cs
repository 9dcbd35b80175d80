/*
 * Shows the saved best survival score rounded to a whole number; with none saved, the text and
 * field keep their inspector values.
 */
using UnityEngine;
using UnityEngine.UI;

public class SurvivalScore : MonoBehaviour
{
    public float survivalScore;
    public Text highestScoreText;

    private void Start() 
    {
        if(PlayerPrefs.HasKey("SurvivalScore")){
            survivalScore = PlayerPrefs.GetFloat("SurvivalScore");
            highestScoreText.text = survivalScore.ToString("0");
        }
    }
}
