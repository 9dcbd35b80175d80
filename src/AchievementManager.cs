/*
 * Unlocks numbered achievement slots in the shared static array Achievement.achivement by watching
 * game state every frame. Start clears getAchievement, marks slots 1 to 20 unlocked wherever a
 * matching PlayerPrefs key exists, and reads the stored survival score. Update then runs four
 * groups of checks against Score.gameScore, EnemyIfDead2.killedNum, EnemyIfDead2.totalKilledNumber
 * and PlayerSelect.playerName. Each check returns early once its slot is set, so the checks only
 * ever turn a flag from false to true and raise getAchievement at that moment.
 */
using UnityEngine;

public class AchievementManager : MonoBehaviour
{
    /// <summary>
    /// Raised whenever a check unlocks a slot; only Start in this class sets it back to false, so
    /// it tells that some unlock happened since Start, not which one.
    /// </summary>
    public static bool getAchievement;
    /// <summary>
    /// Best score stored under SurvivalScore, read once in Start, or 0 when the key is absent; it
    /// is not refreshed while the scene runs.
    /// </summary>
    private float highestScore;

    private void Start()
    {
        getAchievement = false;
        AchievementGet();
        if (PlayerPrefs.HasKey("SurvivalScore"))
        {
            highestScore = PlayerPrefs.GetFloat("SurvivalScore");
        }
        else
        {
            highestScore = 0;
        }
    }

    private void Update()
    {
        ScoreAchievements();
        KillAchievements();
        TotallyKilledAchievements();
        OtherAchievements();
    }

    /// <summary>
    /// Only the presence of each key counts, not its stored value; slots 1 to 20 are loaded and
    /// index 0 and 21 to 24 are not touched.
    /// </summary>
    private void AchievementGet()
    {
        for (int i = 1; i <= 20; i++)
        {
            if (PlayerPrefs.HasKey(string.Format("achievement[{0}]", i)))
            {
                Achievement.achivement[i] = true;
            }
            else
            {
                Achievement.achivement[i] = false;
            }
        }
    }

    /// <summary>
    /// Score bands, lower bound inclusive and upper exclusive: slot 1 for 10000 to 30000, 2 for
    /// 30000 to 50000, 3 for 50000 to 75000, 4 for 75000 to 100000, 5 from 100000 up, so a score of
    /// 30000 satisfies only slot 2.
    /// </summary>
    private void ScoreAchievements()
    {
        TuFangKuai();
        ShiFangKuai();
        TieFangKuai();
        YinFangKuai();
        JinFangKuai();
    }

    private void TuFangKuai()
    {
        // Checking the flag first keeps getAchievement from being raised again every frame while
        // the score stays in the band.
        if (Achievement.achivement[1] == true)
        {
            return;
        }
        if (Score.gameScore >= 10000 && Score.gameScore < 30000)
        {
            getAchievement = true;
            Achievement.achivement[1] = true;
        }
    }
    private void ShiFangKuai()
    {
        if (Achievement.achivement[2] == true)
        {
            return;
        }
        if (Score.gameScore >= 30000 && Score.gameScore < 50000)
        {
            getAchievement = true;
            Achievement.achivement[2] = true;
        }
    }
    private void TieFangKuai()
    {
        if (Achievement.achivement[3] == true)
        {
            return;
        }
        if (Score.gameScore >= 50000 && Score.gameScore < 75000)
        {
            getAchievement = true;
            Achievement.achivement[3] = true;
        }
    }
    private void YinFangKuai()
    {
        if (Achievement.achivement[4] == true)
        {
            return;
        }
        if (Score.gameScore >= 75000 && Score.gameScore < 100000)
        {
            getAchievement = true;
            Achievement.achivement[4] = true;
        }
    }
    private void JinFangKuai()
    {
        if (Achievement.achivement[5] == true)
        {
            return;
        }
        if (Score.gameScore >= 100000)
        {
            getAchievement = true;
            Achievement.achivement[5] = true;
        }
    }

    /// <summary>
    /// Kills in the current run map to slots 12 to 16 in bands starting at 3, 30, 50, 100 and 150,
    /// each upper bound exclusive except the last.
    /// </summary>
    private void KillAchievements()
    {
        ShaoCaiJiGe();
        DuoCaiJiGe();
        DaCaiTeCai();
        CaiShangTouLe();
        CaiFengLe();
    }

    private void ShaoCaiJiGe()
    {
        if (Achievement.achivement[12] == true)
        {
            return;
        }
        if (EnemyIfDead2.killedNum >= 3 && EnemyIfDead2.killedNum < 30)
        {
            getAchievement = true;
            Debug.Log("突然变true");
            Achievement.achivement[12] = true;
        }
    }
    private void DuoCaiJiGe()
    {
        if (Achievement.achivement[13] == true)
        {
            return;
        }
        if (EnemyIfDead2.killedNum >= 30 && EnemyIfDead2.killedNum < 50)
        {
            getAchievement = true;
            Achievement.achivement[13] = true;
        }
    }
    private void DaCaiTeCai()
    {
        if (Achievement.achivement[14] == true)
        {
            return;
        }
        if (EnemyIfDead2.killedNum >= 50 && EnemyIfDead2.killedNum < 100)
        {
            getAchievement = true;
            Achievement.achivement[14] = true;
        }
    }
    private void CaiShangTouLe()
    {
        if (Achievement.achivement[15] == true)
        {
            return;
        }
        if (EnemyIfDead2.killedNum >= 100 && EnemyIfDead2.killedNum < 150)
        {
            getAchievement = true;
            Achievement.achivement[15] = true;
        }
    }
    private void CaiFengLe()
    {
        if (Achievement.achivement[16] == true)
        {
            return;
        }
        if (EnemyIfDead2.killedNum >= 150)
        {
            getAchievement = true;
            Achievement.achivement[16] = true;
        }
    }

    /// <summary>
    /// These thresholds have no upper bound: slots 6 to 11 unlock at 100, 500, 1100, 2000, 5000 and
    /// 10000, so a total of 600 unlocks slots 6 and 7 in the same frame.
    /// </summary>
    private void TotallyKilledAchievements()
    {
        XiaoCaiJi();
        XiaoSiJi();
        LaoSiJi();
        DaGuaiShi();
        XiaoShen();
        Dashen();
    }

    private void XiaoCaiJi()
    {
        if (Achievement.achivement[6] == true)
        {
            return;
        }

        if (EnemyIfDead2.totalKilledNumber >= 100)
        {
            getAchievement = true;
            Achievement.achivement[6] = true;
        }
    }
    private void XiaoSiJi()
    {
        if (Achievement.achivement[7] == true)
        {
            return;
        }
        if (EnemyIfDead2.totalKilledNumber >= 500)
        {
            getAchievement = true;
            Achievement.achivement[7] = true;
        }
    }
    private void LaoSiJi()
    {
        if(Achievement.achivement[8] == true)
        {
            return;
        }
        if(EnemyIfDead2.totalKilledNumber >= 1100)
        {
            getAchievement = true;
            Achievement.achivement[8] = true;
        }
    }
    private void DaGuaiShi()
    {
        if(Achievement.achivement[9] == true)
        {
            return;
        }
        if(EnemyIfDead2.totalKilledNumber >= 2000)
        {
            getAchievement = true;
            Achievement.achivement[9] = true;
        }    
    }
    private void XiaoShen()
    {
        if(Achievement.achivement[10] == true)
        {
            return;
        }
        if(EnemyIfDead2.totalKilledNumber >= 5000)
        {
            getAchievement = true;
            Achievement.achivement[10] = true;
        }
    }
    private void Dashen()
    {
        if(Achievement.achivement[11] == true)
        {
            return;
        }
        if(EnemyIfDead2.totalKilledNumber >= 10000)
        {
            getAchievement = true;
            Achievement.achivement[11] = true;
        }
    }

    private void OtherAchievements()
    {
        ShanLiangDeXin();
        FangYiXianFeng();
        WaiXingRuQin();
    }

    private void ShanLiangDeXin()
    {
        if (Achievement.achivement[17] == true)
        {
            return;
        }
        // Needs a score of at least 30000 while killedNum is still exactly 0 in the same frame.
        if (Score.gameScore >= 30000 && EnemyIfDead2.killedNum == 0)
        {
            getAchievement = true;
            Achievement.achivement[17] = true;
        }
    }

    /// <summary>
    /// Static and not called by this class's Update, so it runs only when invoked elsewhere; it
    /// unlocks slot 18 only when MenuCtrl.finalGameScore is exactly 520.
    /// </summary>
    public static void ZheJiuShiAi() 
    {
        if (Achievement.achivement[18] == true)
        {
            return;
        }
        if (MenuCtrl.finalGameScore == 520)
        {
            getAchievement = true;
            Achievement.achivement[18] = true;
        }
    }
    private void FangYiXianFeng()
    {
        if (Achievement.achivement[19] == true)
        {
            return;
        }

        // Any other player name stops the check before the score is read, so the 60000 threshold
        // only counts for this name.
        if (PlayerSelect.playerName != "MaskGreener")
        {
            return;
        }
        if (Score.gameScore >= 60000)
        {
            getAchievement = true;
            Achievement.achivement[19] = true;
        }
    }
    private void WaiXingRuQin()
    {
        if (Achievement.achivement[20] == true)
        {
            return;
        }

        if (PlayerSelect.playerName != "Alien")
        {
            return;
        }
        // Strictly greater than the best score read at Start; with no stored SurvivalScore, any
        // positive score with this player unlocks slot 20.
        if (Score.gameScore > highestScore)
        {
            getAchievement = true;
            Achievement.achivement[20] = true;
        }
    }
}
