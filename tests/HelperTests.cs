/*
 * Plays the tutorial scene and the first-time helper button in separate processes through Example,
 * and reads positions and speeds from each show. Start reaches HelperScene from the main menu, and
 * one Example keeps its prefs file across its runs.
 */
using System.Linq;
using Xunit;

public class HelperTests
{
    readonly Example game = new Example();

    static readonly string[] Start = { "click MenuCtrl.LoadMenu", "wait 0.1", "click MenuCtrl.HelperScene", "wait 0.1" };

    string[] Run(params string[] commands) => game.Play(Start.Concat(commands).ToArray());

    // What the keyboard player moves with, one frame after the key, when its force has acted.
    static float[] Velocity(string shown) => Example.Motion(shown, "Player").Skip(2).ToArray();

    [Fact]
    public void HelperButtonShowsUntilCancelled()
    {
        // shows[0] is the menu before cancelling, shows[1] is just after, and shows[2] comes after
        // leaving for the main menu and coming back in the same run.
        string[] shows = game.Play("click MenuCtrl.LoadMenu", "wait 0.1", "show", "click IfTheFirstTimeManager.CancelHelperBut", "show",
            "click MenuCtrl.LoadMainMenu", "wait 0.1", "click MenuCtrl.LoadMenu", "wait 0.1", "show");
        Assert.Contains("  IfTheFirstTimeManager/helperBut\n", shows[0]);
        Assert.DoesNotContain("helperBut", shows[1] + shows[2]);
        // A new process with the same prefs file still hides the button, so the cancellation was
        // saved.
        Assert.DoesNotContain("helperBut", game.Play("click MenuCtrl.LoadMenu", "wait 0.1", "show")[0]);
    }

    [Fact]
    public void TutorialEnemyPatrolsDiesToAStompAndThornsRestartTheTutorial()
    {
        string[] shows = Run("show", "wait 1", "show", "hit Enemy/Head Player", "show", "wait 1", "hit ThornPlane Player", "wait 0.1", "show");
        // Motion gives x, y, x speed and y speed. The enemy's x speed goes from -5 to 5 within a
        // second, so it has turned round.
        Assert.Equal(-5, Example.Motion(shows[0], "Enemy")[2]);
        Assert.Equal(5, Example.Motion(shows[1], "Enemy")[2]);
        Assert.Contains("敌人生命-10", shows[1]);
        Assert.DoesNotContain("Enemy", shows[2]);
        Assert.StartsWith("HelperScene", shows[3]);
        // After the thorns, the tutorial starts again with the player still and the enemy back.
        Assert.Contains("  Player: velocity (0, 0)\n", shows[3]);
        Assert.Contains("  Enemy: at (", shows[3]);
    }

    [Fact]
    public void DeathDuringATouchSprintLeavesTheRestartedTutorialWalking()
    {
        string[] shows = Run("click PlayerMoveET.RightMove", "click PlayerMoveET.Sprint", "hit ThornPlane Player", "click PlayerMoveET.LeftMove", "show");
        // The restarted player walks left at the plain walking speed of -8, not at a sprint speed.
        Assert.Contains("  Player: at (-0.16, 0), velocity (-8, 0)\n", shows[0]);
    }

    [Fact]
    public void KeyboardJumpsTwiceDivesAndMoves()
    {
        string[] shows = Run("key UpArrow", "wait 0.02", "show", "key DownArrow", "wait 0.02", "show", "key UpArrow", "wait 0.02", "show",
            "key DownArrow", "key UpArrow", "wait 0.02", "show", "key D", "wait 0.02", "show");
        // Take(4) leaves out the D show. The fourth value stays -10, so a jump after a dive, with
        // two jumps already used, has no effect.
        Assert.Equal(new[] { 4f, -10f, 4f, -10f }, shows.Take(4).Select(s => Velocity(s)[1]));
        Assert.Equal(6.2f, Velocity(shows[4])[0], 0.01f);
    }

    [Fact]
    public void KeyboardSprintWaitsOut2s()
    {
        string[] shows = Run("key A LeftArrow", "wait 0.02", "show", "wait 2", "key A LeftArrow", "wait 0.02", "show",
            "key D RightArrow", "wait 0.02", "show", "wait 2", "key D RightArrow", "wait 0.02", "show");
        // The first press of each side only walks at 6.2. After the 2 s wait the same double press
        // reaches 66.2, rounded here to one decimal.
        Assert.Equal(new[] { -6.2f, -66.2f, 6.2f, 66.2f }, shows.Select(s => Velocity(s)[0]).Select(v => (float)System.Math.Round(v, 1)));
    }
}
