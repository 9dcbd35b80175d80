/*
 * Checks the naming panel, the leaderboard view and score upload against a Board server, which the
 * game reaches as its http proxy. Without a Board the proxy is a port where nothing listens, so
 * requests fail. Naming opens the name panel from GameInformation, Name types, sends and shows one
 * name, and Cells reads the texts of the cloned score cells in order.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class LeaderboardTests
{
    readonly Example game = new Example();

    static readonly string[] Naming = { "click MenuCtrl.LoadGameInformation", "wait 0.1", "click InformationUIManager.NameInputPanelSetTrue" };

    static string[] Name(string name) => new[] { "type InformationUIManager.nameText " + name, "click InformationUIManager.SentName", "show" };

    /// <summary>
    /// Each row gives name, score and rank, so five rows give fifteen cells.
    /// </summary>
    static string[] Cells(string shown) => Regex.Matches(shown, "ScoreCell\\(Clone\\)/\\w+: text \"(.*)\"").Select(m => m.Groups[1].Value).ToArray();

    [Fact]
    public void NameIsCheckedSavedAndShown()
    {
        using var board = new Board("Ann 500");
        game.proxy = board.url;
        string[] shows = game.Play(Naming.Concat(new[] { "show" }).Concat(Name("")).Concat(Name("A B")).Concat(Name("Ann"))
            .Concat(new[] { "click InformationUIManager.DoubleNameTipImgSetFalse" }).Concat(Name("Bob"))
            .Concat(new[] { "click InformationUIManager.NameInputPanelSetFalse", "click InformationUIManager.NameInputPanelSetTrue", "show",
                "click MenuCtrl.LoadMenu", "wait 0.1", "show" }).ToArray());
        // shows[0] is the open panel, and an empty name changes nothing (shows[1]). "A B" gets the
        // space tip, and "Ann", already on the board, gets the duplicate tip and no name. "Bob" is
        // taken, reopening then leaves the panel shut, and the menu shows Bob.
        Assert.Contains("  InformationUIManager/NameInputPanel\n", shows[0]);
        Assert.Equal(shows[0], shows[1]);
        Assert.Contains("  InformationUIManager/SpaceNameTip\n", shows[2]);
        Assert.Contains("  InformationUIManager/DoubleNameTipImg\n", shows[3]);
        Assert.Equal("", Example.Text(shows[3], "InformationUIManager/nameButton"));
        Assert.Equal("Bob", Example.Text(shows[4], "InformationUIManager/nameButton"));
        Assert.DoesNotContain("DoubleNameTipImg", shows[4]);
        Assert.DoesNotContain("NameInputPanel", shows[5]);
        Assert.Equal("Bob", Example.Text(shows[6], "GameMenuUserNameStart/userName"));
    }

    [Fact]
    public void OfflineNamingShowsTheNetworkTip()
    {
        game.offline = true;
        string[] shows = game.Play(Naming.Concat(new[] { "show", "click InformationUIManager.InternetErrorTipImgSetFalse", "show" }).ToArray());
        Assert.Contains("  InformationUIManager/InternetErrorTipImg\n", shows[0]);
        // The network tip appears instead of the panel.
        Assert.DoesNotContain("NameInputPanel", shows[0]);
        Assert.DoesNotContain("InternetErrorTipImg", shows[1]);
        // Online, but the board could not be read: no name is taken unchecked.
        game.offline = false;
        // The proxy is the dead port again, so the duplicate check cannot reach a board.
        string[] down = game.Play(Naming.Concat(Name("Bob")).ToArray());
        Assert.Contains("  InformationUIManager/InternetErrorTipImg\n", down[0]);
        Assert.Equal("", Example.Text(down[0], "InformationUIManager/nameButton"));
    }

    [Fact]
    public void BoardShowsTheTopFiveAndTheOwnRank()
    {
        using var board = new Board("Ann 500", "Bob 700", "Dan 900", "Eve 300", "Fay 200");
        game.proxy = board.url;
        game.Play(Naming.Concat(Name("Cid")).ToArray());
        // Cid goes on the board only after naming, since a name already there is refused as a
        // duplicate.
        board.Add("Cid 100");
        string[] shows = game.Play("click MenuCtrl.LoadMenu", "wait 0.1", "show");
        // Of six entries the view lists the top five by score, highest first, with ranks 1 to 5,
        // while Cid's own line reads 6.
        Assert.Equal(new[] { "Dan", "900", "1", "Bob", "700", "2", "Ann", "500", "3", "Eve", "300", "4", "Fay", "200", "5" }, Cells(shows[0]));
        Assert.Equal("6", Example.Text(shows[0], "GameMenuRankingNum/rankingNumText"));
    }

    [Fact]
    public void OneEntryBoardIsReadAsAnObject()
    {
        using var board = new Board("Ann 500");
        game.proxy = board.url;
        string[] shows = game.Play("click MenuCtrl.LoadMenu", "wait 0.1", "show");
        // A board with one entry still fills one row. With no saved name the rank line holds the
        // label expected here, not a number.
        Assert.Equal(new[] { "Ann", "500", "1" }, Cells(shows[0]));
        Assert.Equal("未上榜", Example.Text(shows[0], "GameMenuRankingNum/rankingNumText"));
    }

    [Fact]
    public void RankIsANetworkErrorWithNoService()
    {
        // With no Board the request fails, and the rank line shows the error label expected here.
        Assert.Equal("网络错误", Example.Text(game.Play("click MenuCtrl.LoadMenu", "wait 0.1", "show")[0], "GameMenuRankingNum/rankingNumText"));
    }

    /// <summary>
    /// A survival run that dies in the DeadZone after 2 s, waits 1.5 s for the end panel, then asks
    /// to upload.
    /// </summary>
    static readonly string[] GameOver = { "click MenuCtrl.LoadMenu", "wait 0.1", "click MenuCtrl.LoadSurvival", "wait 0.1", "click SurvivalStart.GameStart",
        "wait 2", "hit DeadZone ET", "wait 1.5", "click ScoreUploadManager.CreateHighScore", "wait 0.1", "show" };

    [Fact]
    public void ScoreUploadNeedsANameAndANetwork()
    {
        using var board = new Board();
        game.proxy = board.url;
        // With no saved name the upload shows the no-name tip.
        Assert.Contains("  ScoreUploadManager/NoNameTipText\n", game.Play(GameOver)[0]);
        game.Play(Naming.Concat(Name("Bob")).ToArray());
        string shown = game.Play(GameOver)[0];
        Assert.Contains("  ScoreUploadManager/UploadTipText\n", shown);
        // The upload reaches the board with the final score written as a JSON string.
        Assert.Contains("{\"name\":\"Bob\",\"score\":\"" + Example.Text(shown, "MenuCtrl/finalScore") + "\"}", board.Json);
        game.offline = true;
        // Offline, the same upload gives the no-internet tip.
        Assert.Contains("  ScoreUploadManager/NoInternetTipText\n", game.Play(GameOver)[0]);
    }
}
