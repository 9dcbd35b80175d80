/*
 * Plays survival runs in separate processes through Example. Start goes through GameMenu and
 * starts the run, and each test checks positions, speeds, texts and sounds read from its shows.
 * The score figures below agree on about five points a second. An Example's later runs keep the
 * prefs of its earlier ones, which the record tests rely on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SurvivalTests
{
    readonly Example game = new Example();

    // Through GameMenu, where the character is chosen (ET when none is saved).
    static readonly string[] Start = { "click MenuCtrl.LoadMenu", "wait 0.1", "click MenuCtrl.LoadSurvival", "wait 0.1", "click SurvivalStart.GameStart" };

    string[] Run(params string[] commands) => game.Play(Start.Concat(commands).ToArray());

    [Fact]
    public void RunStartsWithTheChosenCharacterAndCountsScore()
    {
        string[] shows = Run("show", "wait 2", "show");
        // Take(2) is the position: ET starts at (-5, -20), where the death lines also place it.
        Assert.Equal(new[] { -5f, -20f }, Example.Motion(shows[0], "ET").Take(2));
        Assert.DoesNotContain("SurvivalStartPanel", shows[0]);
        Assert.Contains("  EasyTouchControl\n", shows[0]);
        // Two seconds at about five points a second gives 10, so 9 to 12 is allowed.
        Assert.InRange(int.Parse(Example.Text(shows[1], "Score/score")), 9, 12);
        // The camera's y follows ET's at -20.
        Assert.Equal(-20, Example.Motion(shows[1], "CamFollow")[1], 0.2f);
    }

    [Fact]
    public void PlanesRiseFromTheBottomAndTheDeadZoneKills()
    {
        string[] shows = Run("wait 3", "show", "wait 1", "show", "hit DeadZone ET", "show", "wait 0.4", "show");
        // Takes the name before the colon of the first plane clone line, whichever kind of plane
        // that is.
        string first = shows[0].Split('\n').First(l => l.Contains("Plane(Clone): at")).Split(':')[0].Trim();
        float[] before = Example.Motion(shows[0], first), after = Example.Motion(shows[1], first);
        Assert.InRange(before[1], -27f, -15f);
        // Planes first seen between -27 and -15 rise 4 units in the next second.
        Assert.Equal(before[1] + 4, after[1], 0.1f);
        // Death stops ET in place and plays the EnemyDead clip on it, and 0.4 s later ET is gone.
        Assert.Contains("  ET: at (-5, -20), velocity (0, 0), clip EnemyDead\n", shows[2]);
        Assert.DoesNotContain("  ET:", shows[3]);
    }

    [Fact]
    public void EnemyIsWarnedOfChasesAndDiesToAStomp()
    {
        string[] shows = Run("wait 2.5", "show", "wait 0.6", "show", "wait 0.5", "show", "hit Enemy(Clone)/Head ET", "show", "wait 0.4", "show");
        // The warning is up at 2.5 s and gone by 3.1 s, when the enemy clone is there.
        Assert.Contains("  EnemyBornWarning(Clone): at", shows[0]);
        Assert.DoesNotContain("EnemyBornWarning", shows[1]);
        float[] born = Example.Motion(shows[1], "Enemy(Clone)"), later = Example.Motion(shows[2], "Enemy(Clone)");
        // Index 0 is x. The enemy's distance to ET's x of -5 shrinks over the 0.5 s.
        Assert.True(System.Math.Abs(later[0] + 5) < System.Math.Abs(born[0] + 5));
        // A stomp adds 100, within 1 for the score counted meanwhile.
        Assert.Equal(int.Parse(Example.Text(shows[2], "Score/score")) + 100, int.Parse(Example.Text(shows[3], "Score/score")), 1f);
        Assert.Contains("  EnemyKilledScore/EnemyKilledScoreText\n", shows[3]);
        Assert.Contains("  SurvivalAudio/music: plays EnemyKilled\n", shows[3]);
        Assert.DoesNotContain("Enemy(Clone)", shows[4]);
    }

    [Fact]
    public void TouchControlsJumpTwiceDiveMoveAndSprint()
    {
        string[] shows = Run("click PlayerMoveET.Jump", "show", "click PlayerMoveET.Dive", "show", "click PlayerMoveET.Jump", "show",
            "click PlayerMoveET.Dive", "click PlayerMoveET.Jump", "show", "hit ET/Body Ground", "click PlayerMoveET.Jump", "show",
            "click PlayerMoveET.RightMove", "show", "click PlayerMoveET.Sprint", "show", "wait 0.5", "show");
        // Index 3 is the y speed: jump 20, dive -24, second jump 20. The fourth stays -24, so a
        // third jump before landing does nothing, and the ground contact then allows a jump again.
        Assert.Equal(new[] { 20f, -24f, 20f, -24f, -4f }, shows.Take(5).Select(s => Example.Motion(s, "ET")[3]));
        // The walk's force comes on top of the speed it sets, at the next physics step.
        Assert.Equal(8, Example.Motion(shows[5], "ET")[2]);
        // The sprint sets a speed of 30 across and 0 up.
        Assert.Equal(new[] { 30f, 0f }, Example.Motion(shows[6], "ET").Skip(2));
        Assert.Contains("  EasyTouchControl/CDImage: fill 0.99\n", shows[6]);
        Assert.Equal(new[] { 0f, 0f }, Example.Motion(shows[7], "ET").Skip(2));
        // The cooldown fill drops from 0.99 to 0.74 in 0.5 s. That is 0.5 a second, so a full fill
        // empties in about 2 s.
        Assert.Contains("  EasyTouchControl/CDImage: fill 0.74\n", shows[7]);
    }

    [Fact]
    public void PauseStopsTheRunAndResumeGoesOn()
    {
        string[] shows = Run("click MenuCtrl.PauseGame", "show", "wait 1", "show", "click MenuCtrl.ResumeGame", "wait 1", "show");
        // The scene header carries the time scale, which is 0 while paused.
        Assert.StartsWith("SurvivalScene, timeScale 0\n", shows[0]);
        Assert.Contains("  MenuCtrl/PausePanel\n", shows[0]);
        Assert.DoesNotContain("EasyTouchControl", shows[0]);
        // The score does not move during the paused second.
        Assert.Equal(Example.Text(shows[0], "Score/score"), Example.Text(shows[1], "Score/score"));
        Assert.StartsWith("SurvivalScene, timeScale 1\n", shows[2]);
        Assert.Contains("  EasyTouchControl\n", shows[2]);
        Assert.DoesNotContain("PausePanel", shows[2]);
        // One resumed second adds about five points.
        Assert.InRange(int.Parse(Example.Text(shows[2], "Score/score")) - int.Parse(Example.Text(shows[0], "Score/score")), 4, 6);
    }

    [Fact]
    public void GameOverShowsTheEndPanelAndSavesTheRecords()
    {
        // A stomp comes at 3.1 s, and ET dies on the next enemy's body 3 s later. The end panel
        // comes 1.5 s after that.
        string[] shows = Run("wait 3.1", "hit Enemy(Clone)/Head ET", "wait 3", "hit Enemy(Clone)/Body ET", "show", "wait 1.5", "show",
            "click MenuCtrl.LoadMenu", "wait 0.1", "show");
        Assert.Contains("  ET: at (-5, -20), velocity (0, 0), clip EnemyDead\n", shows[0]);
        Assert.Contains("  SurvivalAudio/music: plays PlayerDead\n", shows[0]);
        Assert.StartsWith("SurvivalScene, timeScale 0\n", shows[1]);
        Assert.Contains("  MenuCtrl/EndPanel\n", shows[1]);
        Assert.Contains("  MenuCtrl/NewRecordText\n", shows[1]);
        Assert.Equal("+1", Example.Text(shows[1], "MenuCtrl/EnemyKilledNumText"));
        string score = Example.Text(shows[1], "MenuCtrl/finalScore");
        // About 6.1 s at five a second gives 30, plus 100 for the stomp, so 130 to 140.
        Assert.InRange(int.Parse(score), 130, 140);
        // As the first score in empty prefs it is a record, and it becomes the best shown in
        // GameMenu.
        Assert.Equal(score, Example.Text(shows[2], "SurvivalScore/highestScoreText"));
        Assert.Equal("1", Example.Text(shows[2], "MonsterKilledCount/count"));
    }

    [Fact]
    public void RestartBeginsANewRunFromZero()
    {
        string[] shows = Run("hit DeadZone ET", "wait 1.5", "click GameManager.RestartGame", "wait 0.1", "show");
        // Restart reloads the scene at normal time, with the start panel and a score near 0.
        Assert.StartsWith("SurvivalScene, timeScale 1\n", shows[0]);
        Assert.Contains("  SurvivalStart/SurvivalStartPanel\n", shows[0]);
        Assert.InRange(int.Parse(Example.Text(shows[0], "Score/score")), 0, 1);
    }

    [Fact]
    public void BestScoreIsSavedOnlyWhenHigher()
    {
        // A first run of about 3 s sets a best of about 15.
        Run("wait 3", "hit DeadZone ET", "wait 1.5");
        string[] shows = Run("wait 1", "hit DeadZone ET", "wait 1.5", "show", "click MenuCtrl.LoadMenu", "wait 0.1", "show");
        // The second run lasts 1 s and scores less, so no record text appears.
        Assert.DoesNotContain("NewRecordText", shows[0]);
        // The best stays at the first run's 15 to 17.
        Assert.InRange(int.Parse(Example.Text(shows[1], "SurvivalScore/highestScoreText")), 15, 17);
    }

    [Fact]
    public void ThreeStompsEarnAnAchievementAndUncoverIt()
    {
        string[] shows = Run("wait 3.1", "hit Enemy(Clone)/Head ET", "wait 3", "hit Enemy(Clone)/Head ET", "wait 3", "hit Enemy(Clone)/Head ET",
            "hit DeadZone ET", "wait 1.5", "show", "click MenuCtrl.LoadMenu", "wait 0.1", "click MenuCtrl.ActiveAchievementPanel",
            "click MenuCtrl.SetAchievementCovers", "show");
        // Three stomps in one run show the achievement text at the end.
        Assert.Contains("  MenuCtrl/AchievementText\n", shows[0]);
        // In the menu, the cover of achievement 12 is gone while the cover of 11 stays.
        Assert.DoesNotContain("AchievementCover12\n", shows[1]);
        Assert.Contains("AchievementCover11\n", shows[1]);
    }
}
