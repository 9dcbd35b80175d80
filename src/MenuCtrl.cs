/*
 * Drives the in-game and menu UI: pausing and resuming, scene changes, the achievement panel, and
 * the end-of-run sequence. Once the shared dead flag is set, each physics step hides the player
 * and the pause button, shows the end panel with the final score, and saves the best survival
 * score and unlocked achievements. The first such step starts the EndPanel animation, and later
 * steps wait while it plays. On the first step after it ends, the music stops, the kill count is
 * saved and shown, and time is frozen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuCtrl : MonoBehaviour
{
    public GameObject resumeBut;
    public GameObject pauseBut;

    public GameObject EndPanel;

    public GameObject PausePanel;

    public GameObject loadPanel;

    public Animation loadAnim;

    // 游戏说明
    public GameObject GameInformationBut;
    // 开始游戏
    public GameObject StartBut;
    // 开始过渡界面
    public GameObject StartPanel;

    // 最终分数
    public Text finalScore;
    // 最终分数接受的分数
    public static int finalGameScore;
    // 创造新纪录
    public GameObject NewRecordText;
    // 获得成就
    public GameObject AchievementText;
    /// <summary>
    /// Starts at 0 each time the scene loads; SaveSurvivalScore fills it from the saved prefs.
    /// </summary>
    private float highestScore;

    // 成就面板
    public GameObject AchievementPanel;

    // 角色
    public GameObject ET;

    // 游戏结束面板动画
    public Animation anim;

    // 判断游戏结束面板动画是否只执行一次
    private int animTime;

    // 消灭敌人数
    public Text EnemyKilledNumText;

    // 背景音乐音源
    public AudioSource audioSource;

    // 成就面板图片
    public GameObject[] AchievementCovers;


    private void FixedUpdate()
    {
        // 正在播放动画的话就不再执行下面的语句
        if (anim.IsPlaying("EndPanel")) return;

        // This branch repeats on each step while the animation is not playing, so the score and
        // achievement saving run more than once.
        if (DeadCtrl.isDead == true && anim != null)
        {
            pauseBut.SetActive(false);
            ET.SetActive(false);

            EndPanel.SetActive(true);

            // 将最终分数传递给content面板的最终分数
            finalScore.text = Score.gameScore.ToString("0");
            // Formatting with "0" rounds to a whole number before parsing; a fractional score such
            // as 12.6 becomes 13.
            finalGameScore = int.Parse(Score.gameScore.ToString("0"));

            SaveSurvivalScore();
            // Called before AchievementJudge, which then copies the set entries of
            // Achievement.achivement into prefs.
            AchievementManager.ZheJiuShiAi();
            AchievementJudge();

            if (AchievementManager.getAchievement)
            {
                AchievementText.SetActive(true);
            }

            // animTime reaches 1 only after the EndPanel animation has started, so this runs on
            // the first step after it stops playing.
            if (animTime >= 1)
            {
                audioSource.Stop();
                anim = null;
                // 储存消灭敌人总数
                EnemyKilledCount.SaveCount();
                // 将这局消灭敌人的总数赋给变量
                EnemyKilledNumText.text = "+" + EnemyIfDead2.killedNum.ToString("0");
                // 下一局开始消灭敌人数要重置，要在设置完后再调成
                Time.timeScale = 0;
                return;
            }

            anim.Play("EndPanel");
            animTime++;
        }
    }

    // 成就判断储存
    private void AchievementJudge()
    {
        // Indices 1 to 20 are used, so the achievement array needs at least 21 entries. An
        // unlocked achievement is stored as the key achievement[i] with value 1 and is never
        // cleared here.
        for (int i = 1; i <= 20; i++)
        {
            if (Achievement.achivement[i])
            {
                PlayerPrefs.SetInt(string.Format("achievement[{0}]", i), 1);
            }
        }
    }

    // 储存生存模式界面记录分数
    public void SaveSurvivalScore()
    {
        // With no saved key, the best score keeps its field value, which is 0 on the first run.
        if (PlayerPrefs.HasKey("SurvivalScore"))
        {
            highestScore = PlayerPrefs.GetFloat("SurvivalScore");
        }

        // The score must be strictly greater, so equalling the record does not show the new-record
        // text. E.g. a saved 120 and a score of 150 save 150.
        if (Score.gameScore > highestScore)
        {
            highestScore = Score.gameScore;
            NewRecordText.SetActive(true);
        }

        PlayerPrefs.SetFloat("SurvivalScore", highestScore);
        PlayerPrefs.Save();
    }

    ////////////////////////////////
    /////////// 暂停游戏 ////////////
    // 暂停按钮
    public void PauseGame()
    {
        pauseBut.SetActive(false);
        resumeBut.SetActive(true);
        ET.SetActive(false);
        PausePanel.SetActive(true);
        // Freezes physics and scaled time until ResumeGame sets the scale back to 1.
        Time.timeScale = 0.0f;
    }

    // 继续游戏
    public void ResumeGame()
    {
        resumeBut.SetActive(false);
        pauseBut.SetActive(true);
        ET.SetActive(true);
        PausePanel.SetActive(false);
        Time.timeScale = 1;
    }

    // 游戏教程
    public void HelperScene()
    {
        SceneManager.LoadScene("HelperScene");
    }

    // 返回主界面
    public void LoadMainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }

    // 游戏说明
    public void LoadGameInformation()
    {
        SceneManager.LoadScene("GameInformation");
    }

    // 进入主菜单
    public void LoadMenu()
    {
        SceneManager.LoadScene("GameMenu");
    }

    // 生存模式
    public void LoadSurvival()
    {
        // 进入生存界面前把上一局消灭敌人数重置为0
        EnemyIfDead2.killedNum = 0;
        SceneManager.LoadScene("SurvivalScene");
    }

    // 加载场景画面
    public void Load()
    {
        SceneManager.LoadScene("LoadScene");
    }

    // 让ET游戏界面相关UI显示
    public void ActiveMainMenuUI()
    {
        GameInformationBut.SetActive(true);
        StartBut.SetActive(true);
        StartPanel.SetActive(false);
        // The background music starts only once this menu UI is shown.
        audioSource.Play();
    }

    // 开启成就面板
    public void ActiveAchievementPanel()
    {
        AchievementPanel.SetActive(true);
    }

    // 关闭成就面板
    public void CancelAchievementPanel()
    {
        AchievementPanel.SetActive(false);
    }

    // 更新成就面板未解锁成就
    public void SetAchievementCovers()
    {
        // AchievementCovers is indexed 1 to 20, so it needs at least 21 elements. Only covers
        // whose achievement key exists are hidden; the others keep their current state.
        for (int i = 1; i <= 20; i++)
        {
            if (PlayerPrefs.HasKey(string.Format("achievement[{0}]", i)))
            {
                AchievementCovers[i].SetActive(false);
            }
        }
    }

}
