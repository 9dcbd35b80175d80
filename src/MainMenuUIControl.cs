/*
 * Shows or hides the game information panel, according to the flag passed in.
 */
using UnityEngine;

/// <summary>
/// 主菜单界面控制器
/// 控制主界面按钮
/// </summary>
public class MainMenuUIControl : MonoBehaviour
{
    public GameObject GameInformationPanel;
    public void GameInformationPanelSetState(bool state)
    {
        GameInformationPanel.SetActive(state);
    }
}
