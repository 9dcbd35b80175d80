/*
 * Starts a survival run by enabling the touch controls and destroying the start panel.
 */
using UnityEngine;

public class SurvivalStart : MonoBehaviour
{
    public GameObject EasyTouchControl;
    public GameObject SurvivalStartPanel;

    public void GameStart()
    {
        EasyTouchControl.SetActive(true);
        Destroy(SurvivalStartPanel);
    }
}
