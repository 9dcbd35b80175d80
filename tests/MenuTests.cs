/*
 * Drives the menus in separate processes: scene buttons, the loading screen, main menu panels,
 * music, character choice, the player card and achievement covers. Each test reads the scene name,
 * texts and listed objects from its shows.
 */
using System.Linq;
using Xunit;

public class MenuTests
{
    readonly Example game = new Example();

    [Fact]
    public void SceneButtonsLoadTheirScenes()
    {
        // Each click is followed by a 0.1 s wait so the scene load completes before the show.
        // Scene reads the name before the first comma.
        string[] shows = game.Play(
            "click MenuCtrl.Load", "wait 0.1", "show",
            "click Load.LoadOverToMenu", "wait 0.1", "show",
            "click MenuCtrl.LoadGameInformation", "wait 0.1", "show",
            "click MenuCtrl.LoadMenu", "wait 0.1", "show",
            "click MenuCtrl.LoadSurvival", "wait 0.1", "show",
            "click MenuCtrl.LoadMainMenu", "wait 0.1", "show",
            "click MenuCtrl.HelperScene", "wait 0.1", "show");
        Assert.Equal(new[] { "LoadScene", "GameMenu", "GameInformation", "GameMenu", "SurvivalScene", "MainMenu", "HelperScene" }, shows.Select(Example.Scene));
    }

    [Fact]
    public void LoadingScreenShowsFullProgressThenSwitches()
    {
        // LoadNextScene takes the target scene. Right after it, LoadScene still shows the loading
        // screen at full progress, and 0.1 s later GameMenu is up.
        string[] shows = game.Play("click MenuCtrl.Load", "wait 0.1", "click LoadManager.LoadNextScene GameMenu", "show", "wait 0.1", "show");
        Assert.StartsWith("LoadScene", shows[0]);
        Assert.Contains("  LoadManager/LoadScreen\n", shows[0]);
        Assert.Contains("LoadManager/slider: value 1\n", shows[0]);
        Assert.Contains("LoadManager/progressText: text \"100%\"", shows[0]);
        Assert.StartsWith("GameMenu", shows[1]);
    }

    [Fact]
    public void MainMenuShowsItsButtonsMusicAndInformationPanel()
    {
        // The first show is the start state. ActiveMainMenuUI swaps the start panel for the
        // buttons and starts the music, and the panel setter takes true or false.
        string[] shows = game.Play("show", "click MenuCtrl.ActiveMainMenuUI", "click MainMenuUIControl.GameInformationPanelSetState true", "show",
            "click MainMenuUIControl.GameInformationPanelSetState false", "show");
        Assert.Contains("  MenuCtrl/StartPanel\n", shows[0]);
        Assert.DoesNotContain("StartBut", shows[0]);
        Assert.DoesNotContain("StartPanel", shows[1]);
        Assert.Contains("  MenuCtrl/StartBut\n", shows[1]);
        Assert.Contains("  MenuCtrl/GameInformationBut\n", shows[1]);
        Assert.Contains("  BGM: plays BGM\n", shows[1]);
        Assert.Contains("  MainMenuUIControl/GameInformationPanel\n", shows[1]);
        Assert.DoesNotContain("GameInformationPanel", shows[2]);
    }

    [Fact]
    public void SoundButtonClicksAndTogglesTheMusic()
    {
        // A line without "plays" means the object is listed but silent. The first click stops the
        // music and the second starts it again.
        string[] shows = game.Play("click AudioManager.ButtonClick", "show", "click AudioManager.ButtonClick", "show", "click AudioManager.MonsterKilledAudioPlay", "show");
        Assert.Contains("  Sound: plays Click\n", shows[0]);
        Assert.Contains("  BGM\n", shows[0]);
        Assert.Contains("  BGM: plays BGM\n", shows[1]);
        Assert.Contains("  Sound: plays MonsterKilled\n", shows[2]);
    }

    [Fact]
    public void ChosenCharacterIsShownAndRestoredInALaterRun()
    {
        // With empty prefs first[0] shows ET, and choosing Alien in GameInformation changes it.
        string[] first = game.Play("click MenuCtrl.LoadMenu", "wait 0.1", "show", "click MenuCtrl.LoadGameInformation", "wait 0.1",
            "click PlayerSelectManager.Select Alien", "wait 0.1", "show");
        Assert.Contains("PlayerSelect/gameCharacter: sprite ET\n", first[0]);
        Assert.Contains("PlayerSelect/gameCharacter: sprite Alien\n", first[1]);
        // A new process with the same prefs file shows Alien, so the choice was saved.
        string[] later = game.Play("click MenuCtrl.LoadMenu", "wait 0.1", "show");
        Assert.Contains("PlayerSelect/gameCharacter: sprite Alien\n", later[0]);
    }

    [Fact]
    public void PlayerCardShowsCharacterAndNamePrompt()
    {
        string[] shows = game.Play("click MenuCtrl.LoadMenu", "wait 0.1", "show", "click MenuCtrl.LoadGameInformation", "wait 0.1", "show");
        // With no saved name, both places show the same prompt text.
        Assert.Contains("GameMenuUserNameStart/userName: text \"取个名字吧\"", shows[0]);
        Assert.Contains("InformationStart/playerChoosed: sprite ET\n", shows[1]);
        Assert.Contains("InformationStart/userName: text \"取个名字吧\"", shows[1]);
    }

    [Fact]
    public void AchievementPanelShowsCoversOfUnearnedOnes()
    {
        string[] shows = game.Play("click MenuCtrl.LoadMenu", "wait 0.1", "click MenuCtrl.ActiveAchievementPanel", "click MenuCtrl.SetAchievementCovers", "show",
            "click MenuCtrl.CancelAchievementPanel", "show");
        // With empty prefs, 21 cover lines are expected.
        Assert.Equal(21, shows[0].Split('\n').Count(l => l.Contains("AchievementPanel/AchievementCover")));
        // Cancelling removes the panel and all its covers from the show.
        Assert.DoesNotContain("AchievementPanel", shows[1]);
    }
}
