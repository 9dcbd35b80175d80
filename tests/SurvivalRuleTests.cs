/*
 * Survive starts from empty prefs through Here.Start, sets the character's static name and begins
 * a run in this process. The tests then change static state such as Score.gameScore, clone prefabs
 * taken from the live spawners through Engine.Live, drive frames with Here.Play, and read static
 * flags or the clones' transforms. Clones are named with "(Clone)", which is the name the hit
 * commands use.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules the survival jobs rest on, played in this process so that a test can set the score,
// place a chosen plane or enemy, and read the scripts' state.
public class SurvivalRuleTests
{
    static void Survive(string character = "ET")
    {
        Here.Start();
        // This is set after the start and before the scene loads, so the run spawns this
        // character.
        PlayerSelect.playerName = character;
        Here.Play("click MenuCtrl.LoadSurvival", "wait 0.1", "click SurvivalStart.GameStart");
    }

    static GameObject Place(GameObject prefab) => Object.Instantiate(prefab);

    [Fact]
    public void ScoreAchievementsGoByBand()
    {
        Survive();
        // 35000 falls in the band of achievement 2 and not of 1, and one frame is enough to set
        // the flags checked below.
        Score.gameScore = 35000;
        Here.Play("wait 0.02");
        Assert.True(Achievement.achivement[2]);
        Assert.False(Achievement.achivement[1]);
        Assert.True(AchievementManager.getAchievement);
    }

    static int EnemiesAfter7s(float score)
    {
        Survive();
        Score.gameScore = score;
        Here.Play("wait 7");
        // Counts the enemy clones still alive at that moment.
        return Engine.objects.Count(o => o.name == "Enemy(Clone)");
    }

    [Fact]
    public void EnemiesComeFasterAtHigherScores()
    {
        Assert.Equal(2, EnemiesAfter7s(0));
        // A score of 40000 gives one more enemy in 7 s than a score of 0.
        Assert.Equal(3, EnemiesAfter7s(40000));
    }

    [Fact]
    public void GroundStopsTheFallOfOnlyTheEnemyThatTouchesIt()
    {
        Survive();
        GameObject prefab = Engine.Live<CreateEnemy>().First().prefab;
        // Both clones share one name. After the ground hit, grounded stays at y 0 while falling,
        // raised to y 10, must still drop.
        GameObject grounded = Place(prefab), falling = Place(prefab);
        falling.transform.position = new Vector3(0, 10);
        Here.Play("hit Enemy(Clone)/Body Ground", "wait 0.1");
        Assert.Equal(0, grounded.transform.position.y);
        Assert.True(falling.transform.position.y < 10);
    }

    [Fact]
    public void LittleGreenerSkillGuardsAgainstEnemiesAndThornsFor1Point5s()
    {
        Survive("LittleGreener");
        // By 3.1 s an enemy clone exists to be hit, and the skill starts right after.
        Here.Play("wait 3.1", "click PlayerMoveET.Skill");
        // Index 2 of the plane spawner's prefabs is the thorn plane, as the ThornPlane(Clone) hits
        // show. Index 1 is the broken plane and 0 the plain one.
        Place(Engine.Live<CreatePlane>().First().prefab[2]);
        // At 1.4 s the guard still holds against both the enemy and the thorns, with SkillMonitor
        // run after the wait.
        Here.Play("hit Enemy(Clone)/Body LittleGreener", "hit ThornPlane(Clone) LittleGreener", "wait 1.4", "click PlayerMoveET.SkillMonitor");
        Assert.False(DeadCtrl.isDead);
        // At 1.5 s the guard is over and the thorns kill.
        Here.Play("wait 0.1", "click PlayerMoveET.SkillMonitor", "hit ThornPlane(Clone) LittleGreener");
        Assert.True(DeadCtrl.isDead);
    }

    [Fact]
    public void BrokenPlaneBreaksThornsKillEnemiesAndHighEnemiesGo()
    {
        Survive();
        GameObject broken = Place(Engine.Live<CreatePlane>().First().prefab[1]);
        Place(Engine.Live<CreatePlane>().First().prefab[2]);
        GameObject enemy = Place(Engine.Live<CreateEnemy>().First().prefab);
        // In shows[0] the broken plane breaks under ET and the thorns kill the enemy. In shows[1],
        // 0.32 s later, the plane is still listed. After 0.1 s more both are destroyed, as the ==
        // null checks read.
        string[] shows = Here.Play("hit BrokenPlane(Clone) ET", "hit ThornPlane(Clone) Enemy(Clone)", "show", "wait 0.32", "show", "wait 0.1");
        Assert.Contains("  BrokenPlane(Clone): IsBreak\n", shows[0]);
        Assert.Matches(@"  Enemy\(Clone\): .*clip EnemyDead\n", shows[0]);
        Assert.Contains("BrokenPlane(Clone)", shows[1]);
        Assert.True(broken == null && enemy == null);
        enemy = Place(Engine.Live<CreateEnemy>().First().prefab);
        // An enemy placed high, at y 50, is removed within one frame.
        enemy.transform.position = new Vector3(0, 50);
        Here.Play("wait 0.02");
        Assert.True(enemy == null);
    }

    [Fact]
    public void HeadContactTakesTheGroundJumpAndAPlaneEndsASprint()
    {
        Survive();
        PlayerMoveET controls = Engine.Live<PlayerMoveET>().First();
        // A ground contact on the head does not count as standing, so no ground jump is given.
        Here.Play("hit ET/Head Ground");
        Assert.False(controls.IsGround);
        Place(Engine.Live<CreatePlane>().First().prefab[0]);
        Here.Play("click PlayerMoveET.RightMove", "click PlayerMoveET.Sprint");
        Assert.True(PlayerMoveET.isSprinting);
        // Touching a plane ends the sprint started by RightMove and Sprint.
        Here.Play("hit Plane(Clone) ET");
        Assert.False(PlayerMoveET.isSprinting);
    }
}
