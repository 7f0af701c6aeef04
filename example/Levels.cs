/*
 * Builds the objects of a level and wires the game's scripts to them, the way a loaded scene
 * would. Build prints the level number, then builds the menu for 0 or a board for any other
 * number. Make creates a positioned object that is active or hidden; Part adds one component to a
 * fresh object at the default spot. The board is a striker, four corner pockets, nineteen tagged
 * coins and the controller objects. The scoring, turn, timer, hand, pause, aim and mirror scripts
 * all reference those objects.
 */
using System;
using Scripts.coinScript;
using Scripts.controllerScript;
using Scripts.MainMenuScript;
using Scripts.NBCarromScripts;
using Scripts.Sentandreciver;
using Scripts.strikerConfig;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each level's objects from the game's scripts, as the engine loads a scene: 0 is the menu,
/// 1 the solo board 4, 2 and 4 the solo board 6, 3 the online board.
/// </summary>
public static class Levels
{
    /// <summary>
    /// This equals the y of GetSetControl.RotatePoin, so objects made at the default height lie on
    /// the plane the computer's striker turns toward.
    /// </summary>
    const float Height = 4.45257f;

    public static void Build(int level)
    {
        Console.WriteLine("level " + level + " loaded");
        // Any number other than 0 builds a board, so an unplanned level still gets one.
        if (level == 0)
            Menu();
        else
            Board(level);
    }

    static GameObject Make(string name, bool active = true, float x = 0f, float y = Height, float z = 0f)
    {
        GameObject made = new GameObject(name);
        made.transform.position = new Vector3(x, y, z);
        made.SetActive(active);
        return made;
    }

    static T Part<T>(string name, bool active = true) where T : Component, new()
    {
        // The new object sits at the origin at board height and takes the component's name.
        return Make(name, active).AddComponent<T>();
    }

    static void Menu()
    {
        GameObject menu = Make("MainMenu");
        MainMenuController controller = menu.AddComponent<MainMenuController>();
        controller.MainPanel = Make("MainPanel");
        // Only MainPanel starts shown; every other panel and preview begins hidden.
        controller.selectBoardpanel = Make("SelectBoardPanel", false);
        controller.selectPanel = Make("SelectPanel", false);
        controller.CoinPanel = Make("CoinPanel", false);
        controller.Rulespanel = Make("RulesPanel", false);
        controller.SettingPanel = Make("SettingPanel", false);
        SelectedBoardDisplay display = menu.AddComponent<SelectedBoardDisplay>();
        display.bord4display = Make("Board4Preview", false);
        display.board6diplay = Make("Board6Preview", false);
        colorChange colors = menu.AddComponent<colorChange>();
        colors.board_Obj = new Color32[9];
        colors.bo_board_Obj = new Color32[9];
        colors.tick_mark = new GameObject[9];
        colors.b_tick_mark = new GameObject[9];
        // Nine colour pairs are built from the index, each channel within 0 to 255. For example, i
        // = 0 gives board (200,150,0) and border (0,90,220), and i = 8 gives board (40,230,200)
        // and border (200,210,60).
        for (int i = 0; i < 9; i++)
        {
            colors.board_Obj[i] = new Color32((byte)(200 - i * 20), (byte)(150 + i * 10), (byte)(i * 25), 255);
            colors.bo_board_Obj[i] = new Color32((byte)(i * 25), (byte)(90 + i * 15), (byte)(220 - i * 20), 255);
            colors.tick_mark[i] = Make("Tick" + i, false);
            colors.b_tick_mark[i] = Make("BorderTick" + i, false);
        }
        Googlelogin google = menu.AddComponent<Googlelogin>();
        google.leaderboardID = "YOUR_LEADERBOARD_ID_NORMAL";
        google.leaderboardID2 = "YOUR_LEADERBOARD_ID_FREESTYLE";
        tipspanelscript tips = Make("Tips").AddComponent<tipspanelscript>();
        tips.opentips = Make("TipsPanel", false);
        tips.setornot = Part<Toggle>("TipsToggle");
        GameObject camera = Make("Camera", true, 0f, 40f, 0f);
        // The camera sits 40 units above the board, and PinchZoom gets the Camera on that same
        // object.
        camera.AddComponent<PinchZoom>().camera = camera.AddComponent<Camera>();
    }

    /// <summary>
    /// One board: board 4 (level 1) has the wider baseline further back; level 3 scores online.
    /// </summary>
    static void Board(int level)
    {
        // Level 1 sets the striker's baseline at z = -20.6; levels 2, 3 and 4 use -18.
        float baseline = level == 1 ? -20.6f : -18f;
        GameObject striker = Make("Striker", true, 0f, Height, baseline);
        striker.AddComponent<Collider>();
        striker.AddComponent<Rigidbody>();
        striker.AddComponent<LineRenderer>();
        striker.AddComponent<Force1>().moveforce = 500f;
        striker.AddComponent<strikerLR>();
        for (int i = 1; i <= 4; i++)
        {
            // The sign of x alternates with i, and z flips after i = 2. This places pockets 1 to 4
            // at (-10,-10), (10,-10), (-10,10) and (10,10).
            GameObject pocket = Make("Pocket" + i, true, i % 2 == 0 ? 10f : -10f, Height, i > 2 ? 10f : -10f);
            Text shown = pocket.AddComponent<Text>();
            // The online level uses CoinDetected and leaves the pocket's Text unused. The solo
            // levels give it to PacketCoinDetect as its indicator.
            if (level == 3)
                pocket.AddComponent<CoinDetected>();
            else
                pocket.AddComponent<PacketCoinDetect>().indi = shown;
        }
        for (int i = 1; i <= 9; i++)
        {
            // Every 40 degrees gives nine places around the centre, and i = 9 is a full turn back
            // to angle 0. There white sits at (1.5, 0) and black at (3, 0); the whites form an
            // inner ring of radius 1.5 and the blacks an outer ring of radius 3.
            float angle = i * 40f * MathF.PI / 180f;
            Coin("whitecoin" + i, "whitecoins", 1.5f * MathF.Cos(angle), 1.5f * MathF.Sin(angle));
            Coin("blackcoin" + i, "blackcoins", 3f * MathF.Cos(angle), 3f * MathF.Sin(angle));
        }
        // The red alone sits at the board centre, inside both rings.
        Coin("redcoin", "redcoins", 0f, 0f);
        Make("strikerCont").AddComponent<FreezRelease>();
        GameObject manager = Make("PlayerAImanager");
        ScoreMaintance scores = manager.AddComponent<ScoreMaintance>();
        scores.userScoreText = Part<Text>("UserScore");
        scores.playerScoreText = Part<Text>("ComputerScore");
        scores.resultText = Part<Text>("ResultText");
        scores.userRed = Make("UserRed", false);
        scores.playerRed = Make("ComputerRed", false);
        scores.finePanel = Make("FinePanel", false);
        scores.winPanel = Make("WinPanel", false);
        scores.lossPanel = Make("LossPanel", false);
        manager.AddComponent<PlayerAIController>();
        Make("CoinFallIn").AddComponent<coinPos>();
        ChangeTurn turn = Make("changeTurn").AddComponent<ChangeTurn>();
        turn.striker = striker;
        turn.trail = Make("Trail");
        // Every board level gets the receiver and its two player texts, indexed by player id 0 and
        // 1.
        ReceiverCarrom receiver = Make("NetConnectController").AddComponent<ReceiverCarrom>();
        receiver.playerScoreTexts = new[] { Part<Text>("Player0Coins"), Part<Text>("Player1Coins") };
        receiver.timerText = Part<Text>("Timer");
        // The hand rests 6 units behind and 12 to the left of the striker's baseline, 3 units up.
        // On level 1 that is z = -26.6.
        GameObject hand = Make("Hand", true, -12f, Height + 3f, baseline - 6f);
        hand.AddComponent<Animator>();
        HandAnimate handAnimate = hand.AddComponent<HandAnimate>();
        handAnimate.backObj = Make("HandRest", true, -12f, Height + 3f, baseline - 6f);
        handAnimate.InObjpos = Make("HandTarget", true, -3.5f, Height + 1f, baseline - 2f);
        handAnimate.strikerPos = striker;
        handAnimate.swipeAni_UI = Make("SwipeHint", false);
        MenuPauseScript pause = Make("Pause").AddComponent<MenuPauseScript>();
        // Sprite 0 is shown at the start.
        pause.paseme = new[] { new Sprite { name = "play" }, new Sprite { name = "paused" } };
        pause.pausedImg = pause.gameObject.AddComponent<Image>();
        pause.pausedImg.sprite = pause.paseme[0];
        Make("Laser").AddComponent<LaserDraw>().DotPrefab = Make("Dot").transform;
        GameObject mirror = Make("Mirror", true, 0f, Height, 12f);
        // The tag marks this box for code that looks for "Mirrors".
        mirror.tag = "Mirrors";
        mirror.AddComponent<BoxCollider>();
        Make("Upright").AddComponent<ColliderTochange>();
    }

    static void Coin(string name, string tag, float x, float z)
    {
        GameObject coin = Make(name, true, x, Height, z);
        // coinPos and PlayerAIController find coins by these tags, so a coin with a different tag
        // is missed by both.
        coin.tag = tag;
        coin.AddComponent<Collider>();
    }
}
