/*
 * Drives the main menu through the test host's click, touch and wait commands, then checks panel
 * visibility, MainMenuController and ScoreMaintance static fields, the loaded level, stored
 * settings, camera pinch and Google Play Games reporting. Most tests build level 0 with Load and
 * read results through the GameTest helpers. The menu keeps its choices in static fields that
 * outlive a test, so tests that depend on them either set them first or rely on the menu's start
 * code to reset them. The tips test instead runs the program as separate processes that share one
 * working folder, so it sees the opt-out across real restarts.
 */
using System.Diagnostics;
using System.IO;
using GooglePlayGames;
using Scripts.controllerScript;
using Scripts.MainMenuScript;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SoloPathShowsPanelsStoresChoicesAndLoadsTheBoard()
    {
        // One long walk through the solo path: opening panels, picking boards, backing out,
        // settings and rules, then picking a coin colour and waiting for the level change.
        Load(0);
        Host.Do("click MainMenu playsolo");
        Assert.False(Shown("MainPanel"));
        Assert.True(Shown("SelectBoardPanel"));
        Host.Do("click MainMenu Board6select");
        Assert.Equal(6, MainMenuController.selectedSoloBoard);
        // Board 6 limits the right side to 8.7, while board 4 below gives a symmetric range of -17
        // to 17.
        Assert.Equal(8.7f, MainMenuController.posibleRight);
        Host.Do("click MainMenu backToBoard");
        Assert.False(Shown("SelectPanel"));
        Host.Do("click MainMenu backToMain");
        Assert.True(Shown("MainPanel"));
        Assert.False(Shown("SelectBoardPanel"));
        Host.Do("click MainMenu Setting_Panel_On");
        Host.Do("click MainMenu openRules");
        Assert.True(Shown("SettingPanel") && Shown("RulesPanel"));
        Host.Do("click MainMenu Setting_Panel_Off");
        Host.Do("click MainMenu closeRules");
        Assert.False(Shown("SettingPanel") || Shown("RulesPanel"));
        Host.Do("click MainMenu playsolo");
        Host.Do("click MainMenu board4select");
        Assert.Equal(4, MainMenuController.selectedSoloBoard);
        Assert.Equal(-17f, MainMenuController.posibleLeft);
        Assert.Equal(17f, MainMenuController.posibleRight);
        Assert.True(Shown("SelectPanel"));
        Host.Do("click MainMenu BlackORWihte");
        Assert.True(Shown("CoinPanel"));
        Assert.False(Shown("SelectPanel"));
        Host.Do("click MainMenu selectWhite");
        Assert.Equal("whitecoins", MainMenuController.Usercoin);
        Assert.Equal("blackcoins", MainMenuController.Playercoin);
        Assert.Equal(0, MainMenuController.selectedplaystyle);
        // The coin pick starts a delayed load: at 0.9 seconds level 0 is still loaded, and by 1.1
        // seconds in total level 1 is, so the delay falls between those two times.
        Host.Do("wait 0.9");
        Assert.Equal(0, Application.loadedLevel);
        Host.Do("wait 0.2");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void BlackPickAndFreeStyleOnBoardSixLoadLevelFour()
    {
        // The board and coin are picked without first opening the solo panel, so these choices do
        // not depend on which panel is showing.
        Load(0);
        Host.Do("click MainMenu Board6select");
        Host.Do("click MainMenu selectBlack");
        Assert.Equal("blackcoins", MainMenuController.Usercoin);
        Assert.Equal("whitecoins", MainMenuController.Playercoin);
        Host.Do("click MainMenu FreeStyle");
        Assert.Equal(1, MainMenuController.selectedplaystyle);
        // Board 6 with free style (playstyle 1) leads to level 4, not level 1.
        Host.Do("wait 1.1");
        Assert.Equal(4, Application.loadedLevel);
    }

    [Fact]
    public void OnlineStoresModeOneAndLoadsLevelThree()
    {
        Load(0);
        // Online play stores mode 1 and, after the same delay, loads level 3.
        Host.Do("click MainMenu playOnline");
        Assert.Equal(1, MainMenuController.selectedplayMode);
        Host.Do("wait 1.1");
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void MenuStartResetsCoinsAndTalliesButKeepsTotals()
    {
        // These values are set before Load so the menu's start code runs on them: it resets the
        // coin colours to black for the user, zeroes the match tallies and win count, and leaves
        // BWtotalScore at 40.
        MainMenuController.Usercoin = "whitecoins";
        MainMenuController.BWtotalScore = 40;
        ScoreMaintance.matchcount = 2;
        ScoreMaintance.matchtotalscore = 30;
        MainMenuController.howmanymatchwineduser = 3;
        Load(0);
        Assert.Equal("blackcoins", MainMenuController.Usercoin);
        Assert.Equal("whitecoins", MainMenuController.Playercoin);
        Assert.Equal(0, ScoreMaintance.matchcount + ScoreMaintance.matchtotalscore + MainMenuController.howmanymatchwineduser);
        Assert.Equal(40, MainMenuController.BWtotalScore);
    }

    static string RunProgram(string folder, string input)
    {
        // Runs the assembly that holds Levels with dotnet, feeding it host commands on standard
        // input and capturing what it prints.
        ProcessStartInfo start = new ProcessStartInfo("dotnet", typeof(Levels).Assembly.Location)
        {
            WorkingDirectory = folder,
            RedirectStandardInput = true,
            RedirectStandardOutput = true
        };
        using (Process program = Process.Start(start))
        {
            // Closing input tells the program there are no more commands, and reading all output
            // before WaitForExit keeps a full output pipe from blocking both processes.
            program.StandardInput.Write(input);
            program.StandardInput.Close();
            string output = program.StandardOutput.ReadToEnd();
            program.WaitForExit();
            return output;
        }
    }

    [Fact]
    public void TipsOptOutHoldsAtTheNextStartOfTheProgram()
    {
        // A fresh folder serves as the working folder for all three runs, so only what these runs
        // leave there carries from one start to the next.
        string folder = Directory.CreateTempSubdirectory().FullName;
        // First run: the panel shows at start, then ticking the toggle and confirming hides it.
        // The second run finds it hidden at start and unticks to opt back in, so the third run
        // shows it again.
        string first = RunProgram(folder, "wait 0.1\nshow TipsPanel\ntoggle TipsToggle on\nclick Tips setornotagain\nclick Tips closetipshere\nshow TipsPanel\n");
        Assert.Contains("TipsPanel active", first);
        Assert.Contains("TipsPanel inactive", first);
        string second = RunProgram(folder, "wait 0.1\nshow TipsPanel\ntoggle TipsToggle off\nclick Tips setornotagain\n");
        Assert.Contains("TipsPanel inactive", second);
        Assert.Contains("TipsPanel active", RunProgram(folder, "wait 0.1\nshow TipsPanel\n"));
        Directory.Delete(folder, true);
    }

    [Fact]
    public void BoardPreviewShowsExactlyTheChosenBoard()
    {
        // Only the stored settings change between the two clicks while selectedSoloBoard stays 4,
        // yet the second preview is board 6, so with nothing stored the preview falls back to
        // board 6.
        Load(0);
        MainMenuController.selectedSoloBoard = 4;
        Host.Do("click MainMenu boardvisible");
        Assert.True(Shown("Board4Preview"));
        Assert.False(Shown("Board6Preview"));
        PlayerPrefs.DeleteAll();
        Host.Do("click MainMenu boardvisible");
        Assert.False(Shown("Board4Preview"));
        Assert.True(Shown("Board6Preview"));
    }

    [Fact]
    public void ColourSwatchTicksAloneAndStoresItsColour()
    {
        Load(0);
        colorChange colors = Obj("MainMenu").GetComponent<colorChange>();
        // Picking a second swatch hides the first tick, and the chosen colour's r, g and b go to
        // the keys br, bg and bb.
        Host.Do("click MainMenu SetColor 8");
        Host.Do("click MainMenu SetColor 3");
        Assert.False(Shown("Tick8"));
        Assert.True(Shown("Tick3"));
        Assert.Equal(colors.board_Obj[3].r, PlayerPrefs.GetFloat("br"));
        Assert.Equal(colors.board_Obj[3].g, PlayerPrefs.GetFloat("bg"));
        Assert.Equal(colors.board_Obj[3].b, PlayerPrefs.GetFloat("bb"));
        // Border swatches keep their own ticks and keys: the border pick leaves board tick 5
        // hidden and the stored board colour unchanged.
        Host.Do("click MainMenu SetColor_b 8");
        Host.Do("click MainMenu SetColor_b 5");
        Assert.False(Shown("BorderTick8"));
        Assert.True(Shown("BorderTick5"));
        Assert.False(Shown("Tick5"));
        Assert.Equal(colors.bo_board_Obj[5].r, PlayerPrefs.GetFloat("bbr"));
        Assert.Equal(colors.bo_board_Obj[5].g, PlayerPrefs.GetFloat("bbg"));
        Assert.Equal(colors.bo_board_Obj[5].b, PlayerPrefs.GetFloat("bbb"));
        Assert.Equal(colors.board_Obj[3].r, PlayerPrefs.GetFloat("br"));
    }

    [Fact]
    public void PinchFollowsTheFingersInBothCameraModes()
    {
        Load(0);
        // An orthographic camera takes the pinch as a change in orthographicSize and a perspective
        // camera as a change in fieldOfView, so one camera is checked in both modes.
        Camera camera = Obj("Camera").GetComponent<Camera>();
        camera.orthographic = true;
        Host.Do("touch 0 0 0 0 180 0 -20 0");
        Host.Do("wait 0.02");
        Assert.Equal(15f, camera.orthographicSize);
        camera.orthographic = false;
        Host.Do("touch 0 0 0 0 220 0 20 0");
        Host.Do("wait 0.02");
        Assert.Equal(50f, camera.fieldOfView);
    }

    [Theory]
    [InlineData(true, "touch 0 0 0 0 400 0 200 0", 0.1f)]
    [InlineData(false, "touch 0 0 0 0 400 0 200 0", 20f)]
    [InlineData(false, "touch 0 0 0 0 200 0 -200 0", 60f)]
    public void PinchStopsAtTheFloorAndTheClamp(bool orthographic, string touch, float expected)
    {
        // The first two cases send the same pinch in each mode: orthographic size stops at 0.1,
        // and field of view stops at 20. The third pinches the other way and stops at 60.
        Load(0);
        Camera camera = Obj("Camera").GetComponent<Camera>();
        camera.orthographic = orthographic;
        Host.Do(touch);
        Host.Do("wait 0.02");
        Assert.Equal(expected, orthographic ? camera.orthographicSize : camera.fieldOfView);
    }

    [Fact]
    public void GooglePlayGamesReportsTotalsAchievementsAndSignsOut()
    {
        Load(0);
        Host.Do("click MainMenu LogIn");
        Assert.True(Social.localUser.authenticated);
        // Each update sends its total to its leaderboard and records the sent value in
        // leaderboard1Up or leaderboard2Up.
        MainMenuController.BWtotalScore = 30;
        MainMenuController.FreetotalScore = 160;
        Host.Do("click MainMenu UpdatedscoreNormal");
        Host.Do("click MainMenu UpdatedscoreFreestyle");
        Assert.Equal(30, PlayGamesPlatform.Instance.scores["YOUR_LEADERBOARD_ID_NORMAL"]);
        Assert.Equal(160, PlayGamesPlatform.Instance.scores["YOUR_LEADERBOARD_ID_FREESTYLE"]);
        Assert.Equal(30, MainMenuController.leaderboard1Up);
        Assert.Equal(160, MainMenuController.leaderboard2Up);
        // This call sets the normal leaderboard to 100, replacing the 30 sent before.
        Host.Do("click MainMenu OnAddScoreToLeaderBorad");
        Assert.Equal(100, PlayGamesPlatform.Instance.scores["YOUR_LEADERBOARD_ID_NORMAL"]);
        Host.Do("click MainMenu updateachive");
        Assert.Equal(new[] { "YOUR_ACHIEVEMENT_ID_1", "YOUR_ACHIEVEMENT_ID_2", "YOUR_ACHIEVEMENT_ID_3", "YOUR_ACHIEVEMENT_ID_4",
            "YOUR_ACHIEVEMENT_ID_5", "YOUR_ACHIEVEMENT_ID_150" }, PlayGamesPlatform.Instance.achievements);
        // Console output is captured while the boards and achievements are shown, then a new
        // auto-flushing writer on standard output is set so later output is not lost.
        StringWriter shown = new StringWriter();
        System.Console.SetOut(shown);
        Host.Do("click MainMenu OnShowLeaderBoard");
        Host.Do("click MainMenu OnShowLeaderBoard2");
        Host.Do("click MainMenu OnShowAchieve");
        System.Console.SetOut(new StreamWriter(System.Console.OpenStandardOutput()) { AutoFlush = true });
        Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID_NORMAL: 100", shown.ToString());
        Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID_FREESTYLE: 160", shown.ToString());
        Assert.Contains("Achievements: YOUR_ACHIEVEMENT_ID_1", shown.ToString());
        Host.Do("click MainMenu OnLogOut");
        Assert.False(Social.localUser.authenticated);
    }

    [Fact]
    public void ScoresAreReportedOnlyAboveTheMarkAndWhenSignedIn()
    {
        // Before sign-in the update sends nothing and leaves leaderboard1Up at 0.
        Load(0);
        MainMenuController.BWtotalScore = 30;
        Host.Do("click MainMenu UpdatedscoreNormal");
        Assert.Empty(PlayGamesPlatform.Instance.scores);
        Assert.Equal(0, MainMenuController.leaderboard1Up);
        Host.Do("click MainMenu LogIn");
        // A total equal to the last sent value is not sent again.
        MainMenuController.leaderboard1Up = 30;
        Host.Do("click MainMenu UpdatedscoreNormal");
        Assert.Empty(PlayGamesPlatform.Instance.scores);
        // Compared with totals of 30 and 160 in the previous test, these lower totals give
        // achievements 2 to 5 only, without 1 and 150.
        MainMenuController.BWtotalScore = 9;
        MainMenuController.FreetotalScore = 149;
        Host.Do("click MainMenu updateachive");
        Assert.Equal(new[] { "YOUR_ACHIEVEMENT_ID_2", "YOUR_ACHIEVEMENT_ID_3", "YOUR_ACHIEVEMENT_ID_4", "YOUR_ACHIEVEMENT_ID_5" },
            PlayGamesPlatform.Instance.achievements);
    }
}
