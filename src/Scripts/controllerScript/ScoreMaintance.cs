using Scripts.MainMenuScript;
using UnityEngine;
using UnityEngine.UI;

namespace Scripts.controllerScript
{
    /// <summary>
    /// Keeps the match scores and shows them: the score texts, the red markers, the fine panel and
    /// the result panels.
    /// </summary>
    public class ScoreMaintance : MonoBehaviour
    {
        /// <summary>
        /// userScore is the player's, playerScore the computer's.
        /// </summary>
        public static int userScore, playerScore;

        /// <summary>
        /// True while the red is on the board.
        /// </summary>
        public static bool redcoinnow, finecoin;
        public static int match1score, match2score, match3score, matchcount, matchtotalscore;

        public Text userScoreText, playerScoreText, resultText;
        public GameObject userRed, playerRed;
        public GameObject finePanel, winPanel, lossPanel;

        // Use this for initialization
        void Start()
        {
            // A new board starts a new match, so the static match state is set back here.
            userScore = 0;
            playerScore = 0;
            redcoinnow = true;
            finecoin = false;
            GetSetControl.WhoHaveTN = 0;
            GetSetControl.IdentifyTN = 0;
            GetSetControl.packedtedCoinW = 0;
            GetSetControl.packedtedCoinB = 0;
            GetSetControl.packedtedCoinUR = 0;
            GetSetControl.packedtedCoinPR = 0;
            GetSetControl.packetcoincountFindU = 0;
            GetSetControl.packetcoincountFindP = 0;
            GetSetControl.packetcoincountR = 0;
            GetSetControl.packetcoincountS = 0;
            GetSetControl.packetcoincountB = 0;
            GetSetControl.pointSetAll = 0;
            GetSetControl.packetNextCoinChance = false;
            GetSetControl.whichcoinyours = MainMenuController.selectedplaystyle == 0 ? MainMenuController.Playercoin : "Freestyle";
            UpdatePlayerscore(0);
            UpdatePlayerscore(1);
        }

        /// <summary>
        /// Writes one side's score into its text: 0 is the player, 1 the computer.
        /// </summary>
        public void UpdatePlayerscore(int side)
        {
            if (side == 0)
                userScoreText.text = userScore.ToString();
            else
                playerScoreText.text = playerScore.ToString();
        }

        public void ennabledisablered(int side, bool on)
        {
            if (side == 0)
                userRed.SetActive(on);
            else
                playerRed.SetActive(on);
        }

        public void openfinpanel()
        {
            finePanel.SetActive(true);
        }

        /// <summary>
        /// Ends the match once: shows the win panel (win 1) or the loss panel with the figures given
        /// (the score in the classic style, the white and black coins in freestyle), and adds the
        /// player's score to the stored total of the style.
        /// </summary>
        public void matchwinorlosspanel(int style, int win, int redCovered, int a, int b)
        {
            if (winPanel.activeSelf || lossPanel.activeSelf)
                return;
            (win == 1 ? winPanel : lossPanel).SetActive(true);
            resultText.text = (style == 0 ? "Score: " + a : "White: " + a + " Black: " + b) + (redCovered == 1 ? " Red covered" : "");
            if (style == 0)
                MainMenuController.BWtotalScore += userScore;
            else
                MainMenuController.FreetotalScore += userScore;
        }
    }
}
