/*
 * Adds timeMultiple to a static score each fixed step while the player lives and shows it rounded
 * to a whole number.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    public Text score;

    public static float gameScore;
    public float timeMultiple = 0.1f;

    // Start is called before the first frame update
    void Start()
    {
        gameScore = 0;
    }

    void FixedUpdate()
    {
        if(DeadCtrl.isDead == false){
            // At the default 0.02 s fixed step, this adds 5 points a second.
            gameScore += timeMultiple;
            score.text = gameScore.ToString("0");
        }
        
    }
}
