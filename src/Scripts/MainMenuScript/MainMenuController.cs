/*
 * Runs main-menu navigation and keeps the player's choices in PlayerPrefs through static
 * properties that other classes read. Buttons lead from the main panel to board selection, which
 * sets the board size and striker limits, then to a style choice. Black-or-white play goes through
 * a coin choice, and freestyle starts at once. A coroutine waits one second and loads a scene by
 * build index chosen from the stored mode and board. Start restores default coins and clears match
 * counters on each load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace Scripts.MainMenuScript
{
    public class MainMenuController : MonoBehaviour
    {

        public GameObject selectPanel, selectBoardpanel, MainPanel, CoinPanel, Rulespanel;
        public GameObject SettingPanel;

        /// <summary>
        /// Match-win count kept only in memory, unlike the PlayerPrefs properties below; Start
        /// resets it to 0.
        /// </summary>
        public static int howmanymatchwineduser;

        /// <summary>
        /// Tips flag: 1 hides the tips panel on load, and 0 shows it, which is also what an unset
        /// key returns. Like every static property here, each get and set goes straight to
        /// PlayerPrefs.
        /// </summary>
        public static int Donotagainopen
        {
            get
            {
                return PlayerPrefs.GetInt("Donotagain");
            }

            set
            {
                PlayerPrefs.SetInt("Donotagain", value);
            }
        }


        /// <summary>
        /// Highest normal-mode total the leaderboard has accepted; Googlelogin compares the current
        /// total against it before reporting.
        /// </summary>
        public static int leaderboard1Up
        {
            get
            {
                return PlayerPrefs.GetInt("leaderboard1");
            }

            set
            {
                PlayerPrefs.SetInt("leaderboard1", value);
            }
        }


        /// <summary>
        /// Highest freestyle total the leaderboard has accepted, used the same way as
        /// leaderboard1Up.
        /// </summary>
        public static int leaderboard2Up
        {
            get
            {
                return PlayerPrefs.GetInt("leaderboard2");
            }

            set
            {
                PlayerPrefs.SetInt("leaderboard2", value);
            }
        }




        /// <summary>
        /// Striker side limits for the chosen board, written by board4select as -17 and 17 and by
        /// Board6select as -8.7 and 8.7.
        /// </summary>
        public static float posibleLeft
        {
            get
            {
                return PlayerPrefs.GetFloat("plside");
            }

            set
            {
                PlayerPrefs.SetFloat("plside", value);
            }
        }

        public static float posibleRight
        {

            get
            {
                return PlayerPrefs.GetFloat("pRside");
            }

            set
            {
                PlayerPrefs.SetFloat("pRside", value);
            }
        }


        /// <summary>
        /// 0 for black-or-white play and 1 for freestyle, as set by the selection buttons.
        /// </summary>
        public static int selectedplaystyle
        {
            get
            {
                return PlayerPrefs.GetInt("selectstyle");
            }




            set
            {
                PlayerPrefs.SetInt("selectstyle", value);
            }
        }

        /// <summary>
        /// 0 for solo and 1 for online; startGamepLay chooses the scene from it.
        /// </summary>
        public static int selectedplayMode
        {
            get
            {
                return PlayerPrefs.GetInt("selectmode");
            }


            set
            {
                PlayerPrefs.SetInt("selectmode", value);
            }
        }



        /// <summary>
        /// 4 or 6 after a board button; startGameplaysolo loads scene 1 for 4 and scene 4 for any
        /// other value, including the 0 of an unset key.
        /// </summary>
        public static int selectedSoloBoard
        {
            get
            {
                return PlayerPrefs.GetInt("selectSoloboard");
            }




            set
            {
                PlayerPrefs.SetInt("selectSoloboard", value);
            }
        }

        /// <summary>
        /// Coin set names for the user and the opponent; every writer in this class sets the two as
        /// a swapped pair.
        /// </summary>
        public static string Usercoin
        {
            get
            {
                return PlayerPrefs.GetString("selectcoin");
            }


            set
            {
                PlayerPrefs.SetString("selectcoin", value);
            }
        }

        public static string Playercoin
        {
            get
            {
                return PlayerPrefs.GetString("pselectcoin");
            }



            set
            {
                PlayerPrefs.SetString("pselectcoin", value);
            }
        }


        public static int BWtotalScore
        {
            get
            {
                return PlayerPrefs.GetInt("BWscore");
            }

            set
            {
                PlayerPrefs.SetInt("BWscore", value);
            }
        }
        public static int FreetotalScore
        {
            get
            {
                return PlayerPrefs.GetInt("Freescore");
            }

            set
            {
                PlayerPrefs.SetInt("Freescore", value);
            }
        }

        // Use this for initialization
        void Start()
        {
            // Each menu load restores black for the user and clears the match scores, count and
            // total held in ScoreMaintance.
            Usercoin = "blackcoins";
            Playercoin = "whitecoins";
            Scripts.controllerScript.ScoreMaintance.match1score = 0;
            Scripts.controllerScript.ScoreMaintance.match2score = 0;
            Scripts.controllerScript.ScoreMaintance.match3score = 0;
            Scripts.controllerScript.ScoreMaintance.matchcount = 0;
            howmanymatchwineduser = 0;
            Scripts.controllerScript.ScoreMaintance.matchtotalscore = 0;
        }




        //for user to select or not
        public void selectBlack()
        {

            Usercoin = "blackcoins";
            Playercoin = "whitecoins";
            selectedplaystyle = 0;
            selectPanel.SetActive(false);
            // The panel hides at once, while the coroutine waits one second before loading the
            // board scene.
            StartCoroutine(startGameplaysolo());

        }

        public void selectWhite()
        {

            Usercoin = "whitecoins";
            Playercoin = "blackcoins";
            selectedplaystyle = 0;
            selectPanel.SetActive(false);
            StartCoroutine(startGameplaysolo());
        }



        // Update is called once per frame
        void Update()
        {

        }

        //this method is on mainpanel to so all the plyasolo things;
        public void playsolo()
        {
            selectedplayMode = 0;
            MainPanel.SetActive(false);
            selectBoardpanel.SetActive(true);
        }


        //this method is for both the plyaer to play 
        public void playOnline()
        {
            // Online play never reads selectedSoloBoard; with mode 1, startGamepLay loads scene 3.
            selectedplayMode = 1;
            StartCoroutine(startGamepLay());
        }

      


        //this method on board select is for selecting the board 
        public void board4select()
        {
            selectedSoloBoard = 4;
            posibleLeft = -17f;
            posibleRight = 17f;
            selectPanel.SetActive(true);
            selectBoardpanel.SetActive(false);

        }

        public void Board6select()
        {
            selectedSoloBoard = 6;
            posibleLeft = -8.7f;
            posibleRight = 8.7f;
            selectPanel.SetActive(true);
            selectBoardpanel.SetActive(false);
        }



        public void BlackORWihte()
        {

            selectedplaystyle = 0;
            selectPanel.SetActive(false);
            CoinPanel.SetActive(true);
        }

        public void FreeStyle()
        {
            // Freestyle skips the coin choice and keeps whatever coins were last stored.
            selectedplaystyle = 1;
            StartCoroutine(startGameplaysolo());
        }




        //on all the panel for back panel and setting panel;
        public void backToMain()
        {
            MainPanel.SetActive(true);
            selectBoardpanel.SetActive(false);
        }

        public void backToBoard()
        {
            selectPanel.SetActive(false);
            selectBoardpanel.SetActive(true);
        }

        public void Setting_Panel_On()
        {
            SettingPanel.SetActive(true);
        }

        public void Setting_Panel_Off()
        {
            SettingPanel.SetActive(false);
        }



        /// <summary>
        /// LoadLevel takes a build index: mode 0 loads 2 and any other mode loads 3.
        /// </summary>
        IEnumerator startGamepLay()
        {
            yield return new WaitForSeconds(1f);
            if (selectedplayMode == 0)
                Application.LoadLevel(2);
            else
                Application.LoadLevel(3);
        }

        IEnumerator startGameplaysolo()
        {
            yield return new WaitForSeconds(1f);
            if (selectedSoloBoard == 4)
                Application.LoadLevel(1);
            else
                Application.LoadLevel(4);


        }

      


        //this panel is to open and close the rules panel;
        public void openRules()
        {
            Rulespanel.SetActive(true);
        }

        public void closeRules()
        {
            Rulespanel.SetActive(false);
        }

    }
}
