/*
 * xUnit tests of the carrom scenes: each loads a level, through Solo for the solo board, and
 * drives it with Host.Do commands that pocket objects (stay, enter), click script methods, press
 * keys or let time pass. Each test then checks the game scripts' static fields, which objects are
 * shown and which texts they display. Because scores, turns and red-coin flags are static, tests
 * often write them directly to set up a case, such as resetting WhoHaveTN to 0 after a pocket so
 * the user keeps shooting. WhoHaveTN 0 is the user's turn here and 1 the computer's.
 */
using System.Linq;
using Scripts.controllerScript;
using Scripts.MainMenuScript;
using Scripts.NBCarromScripts;
using Scripts.NBRoomMenu;
using Scripts.Sentandreciver;
using Scripts.strikerConfig;
using UnityEngine;
using Xunit;

public class BoardTests : GameTest
{
    /// <summary>
    /// The y of the striker in every position these tests compare.
    /// </summary>
    const float Height = 4.45257f;
    /// <summary>
    /// Where the striker is expected to be back after a foul or once a shot comes to rest.
    /// </summary>
    static readonly Vector3 StrikerStart = new Vector3(0f, Height, -18f);

    /// <summary>The menu's choices for a solo game on board 6 with the black coins, then its level.</summary>
    static void Solo(int style)
    {
        MainMenuController.Usercoin = "blackcoins";
        MainMenuController.Playercoin = "whitecoins";
        MainMenuController.selectedplaystyle = style;
        MainMenuController.selectedSoloBoard = 6;
        // The menu choices are static fields, so they are set before Load(4) opens the level.
        Load(4);
    }

    [Fact]
    public void PauseTogglesTheSpriteAndTime()
    {
        Solo(0);
        // Each click on Pause calls PausetheGame, so a second click undoes the first.
        Host.Do("click Pause PausetheGame");
        Assert.Equal("paused", Obj("Pause").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.Equal(0f, Time.timeScale);
        Host.Do("click Pause PausetheGame");
        Assert.Equal("play", Obj("Pause").GetComponent<UnityEngine.UI.Image>().sprite.name);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void ClassicOwnCoinScoresPassesTheTurnAndAWinAddsToTheTotal()
    {
        Solo(0);
        // Pocketing the user's own black coin hides it, names it in the pocket's text, scores 1
        // and passes the turn to the computer.
        Host.Do("stay Pocket1 blackcoin1");
        Assert.False(Shown("blackcoin1"));
        Assert.Equal("Pocket:blackcoin1", TextOf("Pocket1"));
        Assert.Equal("1", TextOf("UserScore"));
        Assert.Equal(1, GetSetControl.WhoHaveTN);
        // With the red covered by the user and 11 points, the next black coin reaches 12, which
        // ends the match as a win.
        GetSetControl.WhoHaveTN = 0;
        GetSetControl.packedtedCoinUR = 1;
        ScoreMaintance.userScore = 11;
        Host.Do("stay Pocket2 blackcoin2");
        Assert.True(Shown("WinPanel"));
        Assert.Equal("Score: 12 Red covered", TextOf("ResultText"));
        Assert.Equal(12, MainMenuController.BWtotalScore);
    }

    [Fact]
    public void ClassicOpponentCoinScoresForTheOpponentAndKeepsTheTurn()
    {
        Solo(0);
        // A white coin is the computer's, so the user pocketing it credits the computer and the
        // turn stays at 0.
        Host.Do("stay Pocket1 whitecoin1");
        Assert.Equal("1", TextOf("ComputerScore"));
        Assert.Equal(0, ScoreMaintance.userScore);
        Assert.Equal(0, GetSetControl.WhoHaveTN);
    }

    [Fact]
    public void ClassicRedCountsFourOnlyOnceCovered()
    {
        Solo(0);
        // The red alone scores nothing, shows UserRed and passes the turn; the next own coin
        // covers it and takes the score from 0 to 4, clearing redcoinnow.
        Host.Do("stay Pocket1 redcoin");
        Assert.True(Shown("UserRed"));
        Assert.Equal(0, ScoreMaintance.userScore);
        Assert.Equal(1, GetSetControl.WhoHaveTN);
        GetSetControl.WhoHaveTN = 0;
        Host.Do("stay Pocket1 blackcoin1");
        Assert.Equal(4, ScoreMaintance.userScore);
        Assert.Equal(1, GetSetControl.packedtedCoinUR);
        Assert.False(ScoreMaintance.redcoinnow);
        // Reloaded for the computer's side: with whitecoin1 already pocketed for 1 point, its red
        // takes it to 5 and marks the red covered at once, and a black coin it pockets afterwards
        // credits the user with 1.
        Solo(0);
        GetSetControl.WhoHaveTN = 1;
        Host.Do("stay Pocket1 whitecoin1");
        GetSetControl.WhoHaveTN = 1;
        Host.Do("stay Pocket1 redcoin");
        Assert.Equal(5, ScoreMaintance.playerScore);
        Assert.Equal(1, GetSetControl.packedtedCoinPR);
        Host.Do("stay Pocket1 blackcoin1");
        Assert.Equal(1, ScoreMaintance.userScore);
    }

    [Fact]
    public void ClassicStrikerFoulReturnsACoinToTheCentreOrLeavesADebt()
    {
        Solo(0);
        // blackcoin1 earns 1; pocketing the striker then returns that coin to the CoinFallIn spot,
        // takes the score back to 0 and puts the striker at StrikerStart.
        Host.Do("stay Pocket1 blackcoin1");
        GetSetControl.WhoHaveTN = 0;
        Obj("Striker").transform.position = new Vector3(3f, Height, -10f);
        Host.Do("stay Pocket1 Striker");
        Assert.True(Shown("blackcoin1"));
        Near(Obj("CoinFallIn").transform.position, Obj("blackcoin1").transform.position);
        Assert.Equal(0, ScoreMaintance.userScore);
        Assert.True(Shown("Striker"));
        Near(StrikerStart, Obj("Striker").transform.position);
        // With no pocketed coin left to give back, a second foul leaves a debt of -1.
        GetSetControl.WhoHaveTN = 0;
        Host.Do("stay Pocket1 Striker");
        Assert.Equal(-1, ScoreMaintance.userScore);
        Assert.True(Shown("Striker"));
    }

    /// <summary>
    /// Rows give whose turn, whether the user or the computer covered the red, both scores, the
    /// coin pocketed and the panel expected (null for none). With the user covering, 11 plus one
    /// black coin is 12 and wins while 10 plus one does not; with the computer covering, 8 plus one
    /// is 9 and wins; with the red uncovered, the user reaching 9 shows the LossPanel.
    /// </summary>
    [Theory]
    [InlineData(0, 1, 0, 11, 0, "blackcoin1", "WinPanel")]
    [InlineData(0, 1, 0, 10, 0, "blackcoin1", null)]
    [InlineData(0, 1, 0, 0, 8, "whitecoin1", "LossPanel")]
    [InlineData(0, 0, 1, 8, 0, "blackcoin1", "WinPanel")]
    [InlineData(0, 0, 0, 8, 0, "blackcoin1", "LossPanel")]
    [InlineData(1, 0, 1, 0, 11, "whitecoin1", "LossPanel")]
    [InlineData(1, 0, 1, 8, 0, "blackcoin1", "WinPanel")]
    [InlineData(1, 1, 0, 0, 8, "whitecoin1", "LossPanel")]
    public void ClassicMatchEndsAtNineOrTwelveByWhoCoveredTheRed(int turn, int userCovered, int computerCovered, int user, int computer, string coin, string panel)
    {
        Solo(0);
        GetSetControl.WhoHaveTN = turn;
        GetSetControl.packedtedCoinUR = userCovered;
        GetSetControl.packedtedCoinPR = computerCovered;
        ScoreMaintance.userScore = user;
        ScoreMaintance.playerScore = computer;
        Host.Do("stay Pocket1 " + coin);
        // Both panels are checked, so a row expecting one also fails if the other appears.
        Assert.Equal(panel == "WinPanel", Shown("WinPanel"));
        Assert.Equal(panel == "LossPanel", Shown("LossPanel"));
    }

    [Fact]
    public void FreestyleScoresCoinValuesAndEndsAtOneHundredSixty()
    {
        Solo(1);
        // In freestyle a white coin is worth 10 and a black 5, so the score goes 0, 10, 15; from
        // 150 a white makes 160 and wins, and ResultText counts the user's two whites and one
        // black.
        Host.Do("stay Pocket1 whitecoin1");
        Assert.Equal("10", TextOf("UserScore"));
        Assert.Equal(1, GetSetControl.WhoHaveTN);
        GetSetControl.WhoHaveTN = 0;
        Host.Do("stay Pocket1 blackcoin1");
        Assert.Equal("15", TextOf("UserScore"));
        GetSetControl.WhoHaveTN = 0;
        ScoreMaintance.userScore = 150;
        Host.Do("stay Pocket1 whitecoin2");
        Assert.True(Shown("WinPanel"));
        Assert.Equal("White: 2 Black: 1", TextOf("ResultText"));
        Assert.Equal(160, MainMenuController.FreetotalScore);
    }

    [Fact]
    public void FreestyleRedAddsTwentyFivePlusTheCoveringCoin()
    {
        Solo(1);
        // From 10, the red gives 45, 25 for the red plus 10 for a covering white, and the red
        // counts as the user's.
        Host.Do("stay Pocket1 whitecoin1");
        GetSetControl.WhoHaveTN = 0;
        Host.Do("stay Pocket1 redcoin");
        Assert.Equal(45, ScoreMaintance.userScore);
        Assert.True(Shown("UserRed"));
        Assert.Equal(1, GetSetControl.packedtedCoinUR);
    }

    /// <summary>
    /// Rows give the coins the user pockets first, the score and turn expected after the striker is
    /// pocketed, the coin expected back at CoinFallIn and whether the FinePanel opens. With nothing
    /// pocketed the foul costs 5 (0 to -5); a single pocketed coin is returned and the score falls
    /// back to 0, and only the returned white passes the turn; a white and a black (15) stay
    /// pocketed and open the FinePanel instead.
    /// </summary>
    [Theory]
    [InlineData("", -5, 0, null, false)]
    [InlineData("blackcoin1", 0, 0, "blackcoin1", false)]
    [InlineData("whitecoin1", 0, 1, "whitecoin1", false)]
    [InlineData("whitecoin1 blackcoin1", 15, 0, null, true)]
    public void FreestyleFoulCostsFiveReturnsACoinOrOpensTheFine(string pocketed, int score, int turn, string returned, bool fine)
    {
        Solo(1);
        // Split drops the empty entry, so the first row pockets no coin.
        foreach (string coin in pocketed.Split(' ', System.StringSplitOptions.RemoveEmptyEntries))
        {
            Host.Do("stay Pocket1 " + coin);
            GetSetControl.WhoHaveTN = 0;
        }
        Host.Do("stay Pocket1 Striker");
        Assert.Equal(score, ScoreMaintance.userScore);
        Assert.Equal(turn, GetSetControl.WhoHaveTN);
        Assert.Equal(fine, Shown("FinePanel"));
        Assert.True(Shown("Striker"));
        if (returned != null)
            Near(Obj("CoinFallIn").transform.position, GameObject.Find(returned).transform.position);
    }

    [Fact]
    public void FreestyleComputerFoulTakesBackItsOwnCoin()
    {
        Solo(1);
        // The computer pockets a white coin and then the striker; its score is expected to end at
        // 9 and the coin to return to CoinFallIn.
        GetSetControl.WhoHaveTN = 1;
        Host.Do("stay Pocket1 whitecoin1");
        GetSetControl.WhoHaveTN = 1;
        Host.Do("stay Pocket1 Striker");
        Assert.Equal(9, ScoreMaintance.playerScore);
        Near(Obj("CoinFallIn").transform.position, GameObject.Find("whitecoin1").transform.position);
        Assert.True(Shown("Striker"));
    }

    /// <summary>
    /// Rows give the play style, whose turn, the debt forced onto that player's score, and the
    /// score expected after a third white coin. Two whites are pocketed before the debt is set; the
    /// third adds one coin's value (-5 plus 10 is 5 in freestyle, -1 plus 1 is 0 in classic), and
    /// only whitecoin1 comes back to the board.
    /// </summary>
    [Theory]
    [InlineData(1, 0, -5, 5)]
    [InlineData(1, 1, -5, 5)]
    [InlineData(0, 1, -1, 0)]
    public void DebtPutsBackOnlyTheCoinsThatRepayIt(int style, int turn, int debt, int repaid)
    {
        Solo(style);
        GetSetControl.WhoHaveTN = turn;
        Host.Do("stay Pocket1 whitecoin1");
        GetSetControl.WhoHaveTN = turn;
        Host.Do("stay Pocket1 whitecoin2");
        if (turn == 0)
            ScoreMaintance.userScore = debt;
        else
            ScoreMaintance.playerScore = debt;
        GetSetControl.WhoHaveTN = turn;
        Host.Do("stay Pocket1 whitecoin3");
        Assert.Equal(repaid, turn == 0 ? ScoreMaintance.userScore : ScoreMaintance.playerScore);
        Assert.True(Shown("whitecoin1"));
        Assert.False(Shown("whitecoin2"));
    }

    /// <summary>
    /// Rows give whose turn, both scores, whether the red is still on the board, and the panel
    /// expected after whitecoin1 is pocketed. 150 plus 10 reaches 160 and ends the game; 125 plus
    /// 10 reaches 135, which ends it only while redcoinnow is true.
    /// </summary>
    [Theory]
    [InlineData(0, 150, 0, true, "WinPanel")]
    [InlineData(0, 0, 150, true, "LossPanel")]
    [InlineData(0, 125, 0, true, "WinPanel")]
    [InlineData(0, 125, 0, false, null)]
    [InlineData(1, 0, 150, true, "LossPanel")]
    [InlineData(1, 0, 125, true, "LossPanel")]
    public void FreestyleEndsAtOneHundredSixtyOrOneHundredThirtyFive(int turn, int user, int computer, bool redOnBoard, string panel)
    {
        Solo(1);
        GetSetControl.WhoHaveTN = turn;
        ScoreMaintance.userScore = user;
        ScoreMaintance.playerScore = computer;
        ScoreMaintance.redcoinnow = redOnBoard;
        Host.Do("stay Pocket1 whitecoin1");
        Assert.Equal(panel == "WinPanel", Shown("WinPanel"));
        Assert.Equal(panel == "LossPanel", Shown("LossPanel"));
    }

    [Fact]
    public void ShotMovesTheStrikerAndPutsItBackOnceAtRest()
    {
        Solo(0);
        GameObject striker = Obj("Striker");
        // A 30 degree turn about y aims the striker toward +x and +z, which the position check
        // after half a second relies on.
        striker.transform.rotation = Quaternion.Euler(0f, 30f, 0f);
        Host.Do("click Striker shootstrikerNow 500");
        LineRenderer line = striker.GetComponent<LineRenderer>();
        Assert.False(line.enabled);
        Assert.False(LaserReflection1.shotconf);
        Assert.False(Shown("Trail"));
        Assert.Equal("30", TextOf("Timer"));
        // The move is checked at 0.5 s; by 6.5 s the striker has come to rest and been put back at
        // StrikerStart, facing forward, with the aim line and shotconf restored.
        Host.Do("wait 0.5");
        Assert.True(striker.transform.position.x > 1f && striker.transform.position.z > -16f);
        Host.Do("wait 6");
        Assert.True(line.enabled);
        Assert.True(LaserReflection1.shotconf);
        Near(Vector3.forward, striker.transform.forward);
        Near(StrikerStart, striker.transform.position);
        // The timer starts at 30, so 6.5 s later it reads 23 or 24 depending on rounding.
        Assert.InRange(int.Parse(TextOf("Timer")), 23, 24);
    }

    [Fact]
    public void KeyShotAndTheLaserHandlersHideAndRestoreTheAimLine()
    {
        Solo(0);
        GameObject striker = Obj("Striker");
        LineRenderer line = striker.GetComponent<LineRenderer>();
        // Key G fires a shot by itself: 0.1 s later the striker has left z -18.
        Host.Do("key G");
        Host.Do("wait 0.1");
        Assert.True(striker.transform.position.z > -17.5f);
        // shootstrikerSpeed hides the aim line and clears shotconf; shootstrikerRepo or
        // ShowThePlayerLaserView bring both back, and Repo also returns the striker to
        // StrikerStart.
        Host.Do("click Striker shootstrikerSpeed");
        Assert.False(line.enabled || LaserReflection1.shotconf);
        Host.Do("click Striker shootstrikerRepo");
        Assert.True(line.enabled && LaserReflection1.shotconf);
        Near(StrikerStart, striker.transform.position);
        Host.Do("click Striker shootstrikerSpeed");
        Host.Do("click Striker ShowThePlayerLaserView");
        Assert.True(line.enabled && LaserReflection1.shotconf);
    }

    [Fact]
    public void ComputerSweepsTheBaselineFacingItsCoinThenTakesTheNext()
    {
        Solo(0);
        // On the computer's turn the striker targets whitecoin1 and sweeps the baseline facing it,
        // below x -4 after 1 s; by 3 s the sweep has stopped, and by 5.5 s the target is
        // whitecoin2 with searchC set.
        GetSetControl.WhoHaveTN = 1;
        Host.Do("wait 0.02");
        Assert.Equal("whitecoin1", strikerLR.target.name);
        Host.Do("wait 1");
        Transform striker = Obj("Striker").transform;
        Assert.True(striker.position.x < -4f);
        Near((strikerLR.target.position - striker.position).normalized, striker.forward);
        Host.Do("wait 2");
        Assert.False(strikerLR.moveLR);
        Assert.Equal("whitecoin1", strikerLR.target.name);
        Host.Do("wait 2.5");
        Assert.Equal("whitecoin2", strikerLR.target.name);
        Assert.True(strikerLR.searchC);
    }

    [Fact]
    public void PossibleHitAddsASweepFacingTheCentreBeforeTheNextCoin()
    {
        Solo(0);
        // With PossibleHit at 1, an extra sweep facing from rightSide toward RotatePoin keeps
        // whitecoin1 as the target at 6 s, where the previous test had moved on by 5.5 s;
        // whitecoin2 follows by 9.5 s.
        PlayerPrefs.SetInt("PossibleHit", 1);
        GetSetControl.WhoHaveTN = 1;
        Host.Do("wait 6");
        Assert.Equal("whitecoin1", strikerLR.target.name);
        Assert.True(strikerLR.searchC && strikerLR.posi);
        Near((GetSetControl.RotatePoin - strikerLR.rightSide).normalized, Obj("Striker").transform.forward);
        Host.Do("wait 3.5");
        Assert.Equal("whitecoin2", strikerLR.target.name);
    }

    /// <summary>
    /// Rows give the board, the coin searched for, the x of both sweep ends, their z, and whether
    /// the sweep starts leftward. Board 4 is loaded as level 1 and board 6 through level 4, the one
    /// Solo uses; Assert.Equal goes through Vector3.Equals, so the ends must match exactly,
    /// including the 16.82 and 16.83 that swap between the two coins on board 4.
    /// </summary>
    [Theory]
    [InlineData(4, "whitecoin1", -16.83f, 16.82f, -20.6f, true)]
    [InlineData(4, "whitecoin3", -16.82f, 16.83f, -20.6f, false)]
    [InlineData(6, "whitecoin1", -8.7f, 8.7f, -18f, true)]
    [InlineData(6, "whitecoin3", -8.7f, 8.7f, -18f, false)]
    public void SweepEndsFollowTheBoardAndTheSideOfTheCoin(int board, string coin, float left, float right, float z, bool leftward)
    {
        MainMenuController.selectedSoloBoard = board;
        Load(board == 4 ? 1 : 4);
        strikerLR.SearchForCoin(coin);
        Assert.Equal(new Vector3(left, Height, z), strikerLR.leftSide);
        Assert.Equal(new Vector3(right, Height, z), strikerLR.rightSide);
        Assert.Equal(leftward, strikerLR.moveLR);
    }

    [Fact]
    public void HandComesInFollowsTheStrikerPlaysShotsAndGoesBack()
    {
        // The hand enters by itself: by 1.1 s the hint shows and all three shot flags are on. With
        // the striker moved to x 2, the hand is expected 1 s later at x -1.5, one unit above
        // Height and at z -20.
        Solo(0);
        Animator animator = Obj("Hand").GetComponent<Animator>();
        Host.Do("wait 1.1");
        Assert.True(Shown("SwipeHint"));
        Assert.True(animator.flags["makeshot"] && animator.flags["leftshot"] && animator.flags["rightshot"]);
        Assert.True(strikerLR.moveLR);
        Obj("Striker").transform.position = new Vector3(2f, Height, -18f);
        Host.Do("wait 1");
        Near(new Vector3(-1.5f, Height + 1f, -20f), Obj("Hand").transform.position);
        // The first call with 2 clears makeshot and sets speed 2; with l_shot set, a second call
        // clears leftshot and l_shot and the speed becomes 4.
        Host.Do("click Hand PlayHandAni 2");
        Assert.False(animator.flags["makeshot"]);
        Assert.Equal(2f, animator.speed);
        HandAnimate.l_shot = true;
        Host.Do("click Hand PlayHandAni 2");
        Assert.False(animator.flags["leftshot"] || HandAnimate.l_shot);
        Assert.Equal(4f, animator.speed);
        // PlayIdleAniOut hides the hint and sends the hand to HandRest; key H then brings it to
        // HandTarget.
        Host.Do("click Hand PlayIdleAniOut");
        Assert.False(Shown("SwipeHint"));
        Host.Do("wait 1");
        Near(Obj("HandRest").transform.position, Obj("Hand").transform.position);
        Host.Do("key H");
        Host.Do("wait 1");
        Near(Obj("HandTarget").transform.position, Obj("Hand").transform.position);
    }

    [Fact]
    public void OnlinePocketsCreditTheCurrentPlayerAndTheStrikerClearsStrikerfall()
    {
        // Level 3 credits each pocket to GamePropertise.currentplayerID: player 1 gets whitecoin1
        // and player 0 both black coins, and packetedname holds 1 for whitecoin1.
        Load(3);
        GamePropertise.currentplayerID = 1;
        Host.Do("enter Pocket1 whitecoin1");
        GamePropertise.currentplayerID = 0;
        Host.Do("enter Pocket2 blackcoin1");
        Host.Do("enter Pocket2 blackcoin2");
        Assert.Equal("2", TextOf("Player0Coins"));
        Assert.Equal("1", TextOf("Player1Coins"));
        Assert.Equal(1, CoinDetected.packetedname["whitecoin1"]);
        // strikerfall is set by hand first so the check shows that the striker entering a pocket
        // clears it.
        ReceiverCarrom.strikerfall = true;
        Host.Do("enter Pocket3 Striker");
        Assert.False(ReceiverCarrom.strikerfall);
    }

    [Fact]
    public void LaserDotsAreJoinedByThinCollidersAtTheirMidpoints()
    {
        Load(4);
        // Dots are read in scene-list order and link i is expected between dot i and dot i+1; from
        // (10,0,0) to (5,10,0) that is a cube at (7.5,5,0), facing along (-5,10,0) normalized,
        // with a box 0.1 by 0.1 by about 11.18.
        Vector3[] dots = Engine.Objects.Where(o => o.name == "Dot(Clone)").Select(o => o.transform.position).ToArray();
        Assert.Equal(new[] { new Vector3(10f, 0f, 0f), new Vector3(5f, 10f, 0f), new Vector3(7f, 7f, 7f), new Vector3(0f, 0f, 0f), new Vector3(0f, 10f, 10f) }, dots);
        GameObject[] links = Engine.Objects.Where(o => o.name == "Cube").ToArray();
        Assert.Equal(4, links.Length);
        for (int i = 0; i < 4; i++)
        {
            Near(Vector3.Lerp(dots[i], dots[i + 1], 0.5f), links[i].transform.position);
            Near((dots[i + 1] - dots[i]).normalized, links[i].transform.forward);
            Near(new Vector3(0.1f, 0.1f, Vector3.Distance(dots[i], dots[i + 1])), links[i].GetComponent<BoxCollider>().size);
        }
    }

    [Fact]
    public void ObjectStayingInTheTriggerIsSetUpright()
    {
        Load(4);
        Obj("whitecoin3").transform.rotation = Quaternion.Euler(30f, 45f, 10f);
        Host.Do("stay Upright whitecoin3");
        // Compared through ToString, which rounds to three decimals, so tiny float error does not
        // fail the check and no quaternion equality is needed.
        Assert.Equal(Quaternion.identity.ToString(), Obj("whitecoin3").transform.rotation.ToString());
    }
}
