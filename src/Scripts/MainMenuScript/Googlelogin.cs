/*
 * Connects the game to Google Play Games. Start configures and activates the platform, after which
 * Social calls go to it. The score methods report a stored total only when the user is signed in
 * and the total beats the last accepted mark, moving that mark on success. updateachive unlocks
 * every achievement whose threshold the totals reach, then opens the achievements screen.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.UI;

namespace Scripts.MainMenuScript
{
    public class Googlelogin : MonoBehaviour
    {
        /// <summary>
        /// Leaderboard ids opened by OnShowLeaderBoard and OnShowLeaderBoard2; leaderboardID is
        /// also the target of OnAddScoreToLeaderBorad.
        /// </summary>
        public string leaderboardID;
        public string leaderboardID2;

        // Use this for initialization

        void Start()
        {
            PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
            PlayGamesPlatform.InitializeInstance(config);
            PlayGamesPlatform.DebugLogEnabled = true;
            // Activate makes the Play Games platform Social.Active, which the casts in the show
            // and sign-out methods need, so they require Start to have run first.
            PlayGamesPlatform.Activate();
        }

        public void LogIn()
        {
            // The result arrives in the callback; success does nothing further here and failure is
            // only logged.
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                }
                else
                {
                    // Show error message
                    Debug.Log("Login failed");
                }
            });
        }

        public void OnShowLeaderBoard()
        {
            ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboardID);
        }

        public void OnShowLeaderBoard2()
        {
            ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboardID2);
        }

        public void OnShowAchieve()
        {
            Social.ShowAchievementsUI();
        }

        /// <summary>
        /// Reports a fixed score of 100 to leaderboardID, and does nothing when the user is not
        /// signed in.
        /// </summary>
        public void OnAddScoreToLeaderBorad()
        {
            if (Social.localUser.authenticated)
            {
                // Update score to the leaderboard
                Social.ReportScore(100, leaderboardID, success =>
                {
                    if (success)
                    {
                        Debug.Log("Update Score Success");
                    }
                    else
                    {
                        Debug.Log("Update Score Fail");
                    }
                });
            }

        }
        public void OnLogOut()
        {
            ((PlayGamesPlatform)Social.Active).SignOut();
        }

        //all the main scores calling

        //for normal play
        public void UpdatedscoreNormal()
        {
            
            // leaderboard1Up holds the last total the service accepted, so a report is sent only
            // when the total beats it; a total of 12 against a stored 10 is sent, and on success
            // the mark becomes 12.
            if (MainMenuController.BWtotalScore > MainMenuController.leaderboard1Up)
            {
                if (Social.localUser.authenticated)
                {
                    // Update score to the leaderboard
                    Social.ReportScore(MainMenuController.BWtotalScore, "YOUR_LEADERBOARD_ID_NORMAL", success =>
                    {
                        if (success)
                        {
                            Debug.Log("Update Score Success");
                            // The mark moves only on a success callback, so a failed report is
                            // sent again on the next call.
                            MainMenuController.leaderboard1Up = MainMenuController.BWtotalScore;

                        }
                        else
                        {
                            Debug.Log("Update Score Fail");
                        }
                    });
                }
            }
            // The leaderboard opens whether or not a report was sent.
            OnShowLeaderBoard();
        }
        public void UpdatedscoreFreestyle()
        {
            // Same pattern as UpdatedscoreNormal, using FreetotalScore against leaderboard2Up.
            if (MainMenuController.FreetotalScore > MainMenuController.leaderboard2Up)
            {
                if (Social.localUser.authenticated)
                {
                    // Update score to the leaderboard
                    Social.ReportScore(MainMenuController.FreetotalScore, "YOUR_LEADERBOARD_ID_FREESTYLE", success =>
                    {
                        if (success)
                        {
                            MainMenuController.leaderboard2Up = MainMenuController.FreetotalScore;
                            Debug.Log("Update Score Success");
                        }
                        else
                        {
                            Debug.Log("Update Score Fail");
                        }
                    });
                }
            }
            OnShowLeaderBoard2();
        }

        public void updateachive()
        {
            // Each threshold is checked on its own, so one call can unlock several achievements; a
            // FreetotalScore of 160 reports those for 20, 30, 40, 50 and 150.
            if (MainMenuController.BWtotalScore >= 10)
            {
                // Progress 100 unlocks the achievement outright; the callbacks ignore the result,
                // and a later call simply reports it again.
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_1", 100.0f, (bool success) =>
                {
                });
            }

            if (MainMenuController.FreetotalScore >= 20)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_2", 100.0f, (bool success) =>
                {
                });
            }

            if (MainMenuController.FreetotalScore >= 30)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_3", 100.0f, (bool success) =>
                {
                });
            }

            if (MainMenuController.FreetotalScore >= 40)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_4", 100.0f, (bool success) =>
                {
                });
            }
            if (MainMenuController.FreetotalScore >= 50)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_5", 100.0f, (bool success) =>
                {
                });
            }
            //create150

            if (MainMenuController.FreetotalScore >= 150)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_150", 100.0f, (bool success) =>
                {
                });
            }
            //create300
            if (MainMenuController.FreetotalScore >= 300)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_300", 100.0f, (bool success) =>
                {
                });
            }

            //create450
            if (MainMenuController.FreetotalScore >= 450)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_450", 100.0f, (bool success) =>
                {
                });
            }
            //create600
            if (MainMenuController.FreetotalScore >= 600)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_600", 100.0f, (bool success) =>
                {
                });
            }


            //create750
            if (MainMenuController.FreetotalScore >= 750)
            {
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_750", 100.0f, (bool success) =>
                {
                });
            }


            // The achievements screen opens after every call, even when no threshold was met.
            OnShowAchieve();
        }


    }
}
