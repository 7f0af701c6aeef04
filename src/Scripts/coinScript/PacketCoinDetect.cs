/*
 * Handles a coin or the striker lying inside a pocket trigger. It sorts the collider into white,
 * black, red or striker, bumps shared counters in GetSetControl and records the coin's name in one
 * of coinPos's static maps. It then scores the pocket, passes the turn and checks for a match
 * result. All this state is static on GetSetControl, ScoreMaintance, coinPos and
 * MainMenuController, so it carries over between calls; WhoHaveTN picks whose score moves (0
 * changes userScore, 1 changes playerScore). MainMenuController.selectedplaystyle 0 scores one
 * point per coin with results at 9 or 12, while 1 scores 10 per white, 5 per black plus 25 for the
 * red, with results at totals of 160 or 135.
 */
using System.Collections.Generic;
using Scripts.controllerScript;
using Scripts.MainMenuScript;
using Scripts.strikerConfig;
using UnityEngine;
using UnityEngine.UI;

namespace Scripts.coinScript {
    /// <summary>
    /// Unity calls the trigger callback below only when this collider or the other one is a trigger
    /// and one of the two has a Rigidbody.
    /// </summary>
    public class PacketCoinDetect : MonoBehaviour {
        /// <summary>
        /// These four references are filled by Start and used without null checks, so every pocket
        /// assumes Start has already run.
        /// </summary>
        private FreezRelease Freezecall;
        private ScoreMaintance smcall;
        private Scripts.NBCarromScripts.Force1 fcall;
        private coinPos cpcall;
        /// <summary>
        /// Coin colour to take back on a freestyle striker foul; it is set just before the loop
        /// that reads it.
        /// </summary>
        private string searchcoinname;
        /// <summary>
        /// Running tally of the user's colour entries in whataretheydisable; Start sets it to zero
        /// and each mode-0 user-turn pocket adds to it without clearing it first.
        /// </summary>
        private int coinCountHere;
        /// <summary>
        /// UI label showing the name of the last collider seen by this pocket; assign it in the
        /// Inspector, since OnTriggerStay writes to it before anything else.
        /// </summary>
        public Text indi;

        void Start() {
            // Each lookup needs a scene object with exactly that name; if one is absent,
            // GameObject.Find returns null and the chained GetComponent throws, leaving the later
            // fields unset.
            Freezecall = GameObject.Find("strikerCont").GetComponent<FreezRelease>();
            smcall = GameObject.Find("PlayerAImanager").GetComponent<ScoreMaintance>();
            fcall = GameObject.Find("Striker").GetComponent<Scripts.NBCarromScripts.Force1>();
            cpcall = GameObject.Find("CoinFallIn").GetComponent<coinPos>();
            coinCountHere = 0;

        }

        /// <summary>
        /// Empty; all the work happens in the physics callback below.
        /// </summary>
        void Update() {
        }

        /// <summary>
        /// Unity calls this on every physics step while a collider remains inside the trigger, not
        /// once per entry, so the counters and scores below change again on each step the object
        /// stays in the pocket.
        /// </summary>
        private void OnTriggerStay(Collider col) {
            indi.text = "Pocket:" + col.name;
            Debug.Log("Triggering");
            // Runs for every collider, striker included, before any classification, keyed by the
            // collider's name.
            Freezecall.PocketedCoinHide(col.name);
            // White is tested before black, so an object whose name starts with 'w' counts as
            // white whatever its tag; red is matched by tag only and the striker by name only.
            if (col.tag == "whitecoins" || col.name[0].Equals('w')) {
                Debug.Log("whitecoin");
                // Captures whose turn the pocket happened on, because the scoring step later in
                // this same call may flip WhoHaveTN.
                GetSetControl.IdentifyTN = GetSetControl.WhoHaveTN;
                GetSetControl.packedtedCoinW++;
                // In mode 0 a coin counts for whichever side owns its colour, found by comparing
                // its tag with the user's chosen colour.
                if (MainMenuController.selectedplaystyle == 0) {
                    if (col.tag == MainMenuController.Usercoin) {
                        GetSetControl.packetcoincountFindU++;
                    } else {
                        GetSetControl.packetcoincountFindP++;
                    }

                    // Keyed by coin name, so the same coin seen again overwrites its entry instead
                    // of adding a second one.
                    coinPos.whataretheydisable[col.name] = col.tag;
                } else {
                    // In freestyle any white or black adds to FindU whoever shot it, and
                    // pointSetAll holds this coin's value, 10 for white here and 5 for black, for
                    // the scoring step to use.
                    GetSetControl.packetcoincountFindU++;
                    GetSetControl.pointSetAll = 10;
                    // The coin goes into the shooter's map, which is where the freestyle foul and
                    // debt loops later look for coins to return.
                    if (GetSetControl.IdentifyTN == 0) {
                        coinPos.whataretheyUser[col.name] = "whitecoins";
                    } else {
                        coinPos.whataretheyPlayer[col.name] = "whitecoins";
                    }

                }
            } else if (col.tag == "blackcoins" || col.name[0].Equals('b')) {
                GetSetControl.IdentifyTN = GetSetControl.WhoHaveTN;
                GetSetControl.packedtedCoinB++;
                if (MainMenuController.selectedplaystyle == 0) {
                    if (col.tag == MainMenuController.Usercoin) {
                        GetSetControl.packetcoincountFindU++;
                    } else {
                        GetSetControl.packetcoincountFindP++;
                    }

                    coinPos.whataretheydisable[col.name] = col.tag;
                } else {
                    GetSetControl.pointSetAll = 5;
                    GetSetControl.packetcoincountFindU++;
                    if (GetSetControl.IdentifyTN == 0) {
                        coinPos.whataretheyUser[col.name] = "blackcoins";
                    } else {
                        coinPos.whataretheyPlayer[col.name] = "blackcoins";
                    }
                }

            } else if (col.tag == "redcoins") {
                // The red is written both to the mode-0 map and to the shooter's freestyle map,
                // and packetcoincountR is what the scoring step tests for exactly 1.
                GetSetControl.packetcoincountR++;
                Debug.Log("find leng:" + col.tag);
                GetSetControl.IdentifyTN = GetSetControl.WhoHaveTN;
                coinPos.whataretheydisable[col.name] = col.tag;
                if (GetSetControl.IdentifyTN == 0) {
                    coinPos.whataretheyUser[col.name] = col.tag;
                } else {
                    coinPos.whataretheyPlayer[col.name] = col.tag;
                }
            } else if (col.name == "Striker") {
                // Each striker pocket adds one unit to packetcoincountS; the foul handling below
                // spends these units, one returned coin per unit.
                GetSetControl.packetcoincountS++;
                GetSetControl.IdentifyTN = GetSetControl.WhoHaveTN;
            }

            Debug.Log("coins" + GetSetControl.WhoHaveTN + " B" + GetSetControl.packetcoincountB + " R" +
                      GetSetControl.packetcoincountR + " S" + GetSetControl.packetcoincountS);
            // Mode 0 scoring: the branch depends on whose turn it is, and inside it on what fell
            // in, tested in the order red, own colour, other colour, striker.
            if (MainMenuController.selectedplaystyle == 0) {
                if (GetSetControl.WhoHaveTN == 0 && MainMenuController.selectedplaystyle == 0) {
                    // A red count of exactly 1 takes precedence over the colour tests. With a coin
                    // of the shooter's colour also pocketed (FindU at least 1) the red is covered:
                    // 4 points, the turn passes, packedtedCoinUR marks the user as holder and the
                    // red count is cleared. Without cover only the turn passes and the count stays
                    // at 1.
                    if (GetSetControl.packetcoincountR == 1) {
                        GetSetControl.packetNextCoinChance = true;
                        smcall.ennabledisablered(0, true);
                        if (GetSetControl.packetcoincountFindU >= 1) {
                            ScoreMaintance.userScore += 4;
                            smcall.UpdatePlayerscore(GetSetControl.WhoHaveTN);
                            GetSetControl.WhoHaveTN = 1;
                            GetSetControl.packedtedCoinUR = 1;
                            ScoreMaintance.redcoinnow = false;
                            GetSetControl.packetcoincountR = 0;
                            GetSetControl.packetNextCoinChance = false;
                        } else {
                            GetSetControl.WhoHaveTN = 1;
                        }
                    } else if (col.tag == MainMenuController.Usercoin) {

                        // A negative score is a debt from earlier fouls. Instead of gaining a
                        // point, user-coloured entries in whataretheydisable are passed to
                        // repositioningObj one point each until the score reaches zero. Example:
                        // at -2 with three such entries, two are returned, the score ends at 0 and
                        // the third is skipped. The entry for the coin just pocketed is among
                        // them, and the turn does not pass here.
                        if (ScoreMaintance.userScore < 0) {
                            foreach (KeyValuePair<string, string> keyValuePair in coinPos.whataretheydisable) {
                                if (keyValuePair.Value.Equals(MainMenuController.Usercoin) &&
                                    ScoreMaintance.userScore < 0) {
                                    cpcall.repositioningObj(keyValuePair.Key);
                                    ScoreMaintance.userScore++;
                                    smcall.UpdatePlayerscore(GetSetControl.WhoHaveTN);
                                }
                            }
                        } else {
                            // Normal case: one point, then WhoHaveTN is set to 1.
                            ScoreMaintance.userScore++;
                            smcall.UpdatePlayerscore(GetSetControl.WhoHaveTN);
                            GetSetControl.WhoHaveTN = 1;
                        }

                    } else if (col.tag == MainMenuController.Playercoin) {
                        // The opponent's colour pocketed on the user's turn scores for the
                        // opponent and leaves WhoHaveTN unchanged.
                        ScoreMaintance.playerScore++;
                        smcall.UpdatePlayerscore(1);
                    } else if (col.name == "Striker") {

                        // Striker foul with points on the board. When the user has pocketed a coin
                        // of their colour, packetcoincountS gains a second unit and the turn
                        // passes. The loop then returns one user-coloured coin per unit, a point
                        // each. Example: with S at 0 before this call, the classification step
                        // makes it 1 and this makes it 2, so up to two coins come back and the
                        // score drops by up to 2.
                        if (ScoreMaintance.userScore > 0) {
                            if (GetSetControl.packetcoincountFindU >= 1) {
                                GetSetControl.packetcoincountS++;
                                GetSetControl.WhoHaveTN = 1;
                            }
                            foreach (KeyValuePair<string, string> keyValuePair in coinPos.whataretheydisable) {
                                if (keyValuePair.Value.Equals(MainMenuController.Usercoin) &&
                                    GetSetControl.packetcoincountS >= 1) {
                                    GetSetControl.packetcoincountS--;
                                    cpcall.repositioningObj(keyValuePair.Key);
                                    ScoreMaintance.userScore--;
                                    smcall.UpdatePlayerscore(GetSetControl.WhoHaveTN);
                                }
                            }

                            fcall.MoveBtn = false;
                            fcall.repositioningStriker();
                        } else {
                            // With no points to repay in coins, the foul just takes one point,
                            // which can push the score negative and start the debt handled above.
                            ScoreMaintance.userScore--;
                            smcall.UpdatePlayerscore(GetSetControl.WhoHaveTN);
                            fcall.MoveBtn = false;
                            fcall.repositioningStriker();
                        }

                    }

                    foreach (KeyValuePair<string, string> keyValuePair in coinPos.whataretheydisable) {
                        if (keyValuePair.Value.Equals(MainMenuController.Usercoin)) {
                            coinCountHere = coinCountHere + 1;
                        }
                    }

                    // End-of-match checks: the side recorded as holding the red needs 12 and the
                    // other side 9; when neither holds it, only userScore is tested, against 9.
                    // The fourth argument is userScore in every case.
                    if (GetSetControl.packedtedCoinUR == 1) {
                        if (ScoreMaintance.userScore >= 12) {
                            smcall.matchwinorlosspanel(MainMenuController.selectedplaystyle, 1,
                                GetSetControl.packedtedCoinUR, ScoreMaintance.userScore, 0);
                        } else if (ScoreMaintance.playerScore >= 9) {
                            smcall.matchwinorlosspanel(MainMenuController.selectedplaystyle, 0,
                                GetSetControl.packedtedCoinUR, ScoreMaintance.userScore, 0);
                        }
                    } else if (GetSetControl.packedtedCoinPR == 1) {
                        if (ScoreMaintance.userScore >= 9) {
                            smcall.matchwinorlosspanel(MainMenuController.selectedplaystyle, 1,
                                GetSetControl.packedtedCoinUR, ScoreMaintance.userScore, 0);
                        } else if (ScoreMaintance.playerScore >= 12) {
                            smcall.matchwinorlosspanel(MainMenuController.selectedplaystyle, 0,
                                GetSetControl.packedtedCoinUR, ScoreMaintance.userScore, 0);
                        }
                    } else if (GetSetControl.packedtedCoinPR == 0 && GetSetControl.packedtedCoinUR == 0) {
                        if (ScoreMaintance.userScore >= 9) {
                            smcall.matchwinorlosspanel(MainMenuController.selectedplaystyle, 0,
                                GetSetControl.packedtedCoinUR, ScoreMaintance.userScore, 0);
                        }
                    }
                } else if (GetSetControl.WhoHaveTN == 1 && MainMenuController.selectedplaystyle == 0) {
                    // Sets the opponent's target colour: the red once the opponent has 7 or more
                    // and the red is still unclaimed, otherwise the colour opposite the user's.
                    if (ScoreMaintance.playerScore >= 7 && ScoreMaintance.redcoinnow) {
                        GetSetControl.whichcoinyours = "redcoins";
                    } else if (MainMenuController.Usercoin == "whitecoins") {
                        GetSetControl.whichcoinyours = "blackcoins";
                    } else if (MainMenuController.Usercoin == "blackcoins") {
                        GetSetControl.whichcoinyours = "whitecoins";
                    }

                    // Mirror of the user's red rule, using FindP for the cover test and
                    // packedtedCoinPR to mark the holder.
                    if (GetSetControl.packetcoincountR == 1) {
                        GetSetControl.packetNextCoinChance = true;
                        smcall.ennabledisablered(1, true);
                        if (GetSetControl.packetcoincountFindP >= 1) {
                            ScoreMaintance.playerScore += 4;
                            ScoreMaintance.redcoinnow = false;
                            smcall.UpdatePlayerscore(GetSetControl.WhoHaveTN);
                            GetSetControl.WhoHaveTN = 0;
                            GetSetControl.packedtedCoinPR = 1;
                            GetSetControl.packetcoincountR = 0;
                        } else {
                            GetSetControl.WhoHaveTN = 0;
                        }
                    } else if (col.tag == MainMenuController.Playercoin) {
                        // While in debt, the opponent's own pocketed coins are put back, one point
                        // each, until the debt is repaid, like the user branch.
                        if (ScoreMaintance.playerScore < 0) {
                            foreach (KeyValuePair<string, string> keyValuePair in coinPos.whataretheydisable) {
                                if (keyValuePair.Value.Equals(MainMenuController.Playercoin) &&
                                    ScoreMaintance.playerScore < 0) {
                                    cpcall.repositioningObj(keyValuePair.Key);
                                    ScoreMaintance.playerScore++;
                                }
                            }

                            smcall.UpdatePlayerscore(GetSetControl.WhoHaveTN);
                            GetSetControl.WhoHaveTN = 0;
                        } else {
                            ScoreMaintance.playerScore++;
                            smcall.UpdatePlayerscore(GetSetControl.WhoHaveTN);
                            GetSetControl.WhoHaveTN = 0;
                        }

                    } else if (col.tag == MainMenuController.Usercoin) {
                        // The user's colour pocketed on the opponent's turn scores for the user
                        // and the turn stays with the opponent.
                        ScoreMaintance.userScore++;
                        smcall.UpdatePlayerscore(0);
                    } else if (col.name == "Striker") {

                        // Opponent striker foul, mirroring the user's version above, using
                        // the opponent's coin colour.
                        if (ScoreMaintance.playerScore > 0) {
                            if (GetSetControl.packetcoincountFindP >= 1) {
                                GetSetControl.packetcoincountS++;
                                GetSetControl.WhoHaveTN = 0;
                            }
                            foreach (KeyValuePair<string, string> keyValuePair in coinPos.whataretheydisable) {
                                if (keyValuePair.Value.Equals(MainMenuController.Playercoin) &&
                                    GetSetControl.packetcoincountS >= 1) {
                                    GetSetControl.packetcoincountS--;
                                    cpcall.repositioningObj(keyValuePair.Key);
                                    ScoreMaintance.playerScore--;
                                    smcall.UpdatePlayerscore(GetSetControl.WhoHaveTN);
                                }
                            }

                            fcall.MoveBtn = false;
                            fcall.repositioningStriker();
                        } else {
                            ScoreMaintance.playerScore--;
                            smcall.UpdatePlayerscore(GetSetControl.WhoHaveTN);
                            fcall.MoveBtn = false;
                            fcall.repositioningStriker();
                        }

                    }

                    // Same thresholds from the opponent's side: the red holder needs 12, the other
                    // side 9, and with no holder only playerScore is tested, against 9.
                    if (GetSetControl.packedtedCoinUR == 1) {
                        if (ScoreMaintance.playerScore >= 9) {
                            smcall.matchwinorlosspanel(MainMenuController.selectedplaystyle, 0,
                                GetSetControl.packedtedCoinUR, ScoreMaintance.userScore, 0);
                        } else if (ScoreMaintance.userScore >= 12) {
                            smcall.matchwinorlosspanel(MainMenuController.selectedplaystyle, 1,
                                GetSetControl.packedtedCoinUR, ScoreMaintance.userScore, 0);
                        }
                    } else if (GetSetControl.packedtedCoinPR == 1) {
                        if (ScoreMaintance.playerScore >= 12) {
                            smcall.matchwinorlosspanel(MainMenuController.selectedplaystyle, 0,
                                GetSetControl.packedtedCoinUR, ScoreMaintance.userScore, 0);
                        } else if (ScoreMaintance.userScore >= 9) {
                            smcall.matchwinorlosspanel(MainMenuController.selectedplaystyle, 1,
                                GetSetControl.packedtedCoinUR, ScoreMaintance.userScore, 0);
                        }
                    } else if (GetSetControl.packedtedCoinPR == 0 && GetSetControl.packedtedCoinUR == 0) {
                        if (ScoreMaintance.playerScore >= 9) {
                            smcall.matchwinorlosspanel(MainMenuController.selectedplaystyle, 1,
                                GetSetControl.packedtedCoinUR, ScoreMaintance.userScore, 0);
                        }
                    }
                }
            } else if (GetSetControl.WhoHaveTN == 0 && MainMenuController.selectedplaystyle == 1) {
                // Freestyle, user's turn: any white or black scores for the shooter at the value
                // pointSetAll got from the classification step.
                Debug.Log("freestyle1"+GetSetControl.WhoHaveTN);
                if (GetSetControl.packetcoincountR == 1) {
                    GetSetControl.packetNextCoinChance = true;
                    Debug.Log("freestyle1-->");
                    smcall.ennabledisablered(0, true);
                    // Example: a red covered after a white gives 25 + 10 = 35; after a black, 30.
                    // pointSetAll still holds the value of the last white or black classified,
                    // because the red itself does not set it.
                    if (GetSetControl.packetcoincountFindU >= 1) {
                        ScoreMaintance.userScore += (25 + GetSetControl.pointSetAll);
                        smcall.UpdatePlayerscore(GetSetControl.WhoHaveTN);
                        GetSetControl.WhoHaveTN = 1;
                        GetSetControl.packedtedCoinUR = 1;
                        ScoreMaintance.redcoinnow = false;
                        GetSetControl.packetcoincountR = 0;
                        GetSetControl.packetNextCoinChance = false;
                    } else {
                        GetSetControl.WhoHaveTN = 1;
                    }
                } else if (col.name == "Striker") {

                    // Striker foul with no points: a flat 5-point penalty, which can take the
                    // score below zero.
                    if (ScoreMaintance.userScore <= 0) {
                        ScoreMaintance.userScore -= 5;
                        smcall.UpdatePlayerscore(GetSetControl.WhoHaveTN);
                        fcall.MoveBtn = false;
                        fcall.repositioningStriker();
                    } else {
                        // With points on the board, a score of exactly 5 or 10 selects the value
                        // of the coin to give back; any other score calls openfinpanel instead and
                        // no coin is returned here.
                        if (ScoreMaintance.userScore == 5) {
                            GetSetControl.pointSetAll = 5;
                            ScoreMaintance.finecoin = true;
                        } else if (ScoreMaintance.userScore == 10) {
                            GetSetControl.pointSetAll = 10;
                            ScoreMaintance.finecoin = true;
                        } else {
                            smcall.openfinpanel();
                        }

                        // finecoin is cleared at once, so each setting of the flag leads to one
                        // search. A 5 fine looks for a black and a 10 fine for a white, matching
                        // the point values.
                        if (ScoreMaintance.finecoin) {
                            ScoreMaintance.finecoin = false;
                            if (GetSetControl.pointSetAll == 5) {
                                searchcoinname = "blackcoins";
                            } else {
                                searchcoinname = "whitecoins";
                            }

                            // The loop walks a copy so it can overwrite entries in the live
                            // dictionary during enumeration. It acts only while packetcoincountS
                            // is exactly 1 and spends that unit, so at most one coin is returned;
                            // relabelling it 'freestyle' keeps it out of later colour searches.
                            // Example: at 10 a white is returned, the score becomes 0 and the turn
                            // passes; at 5 a black is returned and the turn stays.
                            foreach (KeyValuePair<string, string> keyValuePair in new List<KeyValuePair<string, string>>(coinPos.whataretheyUser)) {
                                if (keyValuePair.Value.Equals(searchcoinname) && GetSetControl.packetcoincountS == 1) {
                                    GetSetControl.packetcoincountS--;
                                    cpcall.repositioningObj(keyValuePair.Key);
                                    coinPos.whataretheyUser[keyValuePair.Key] = "freestyle";
                                    ScoreMaintance.userScore -= GetSetControl.pointSetAll;
                                    smcall.UpdatePlayerscore(GetSetControl.WhoHaveTN);
                                    if (GetSetControl.pointSetAll == 10) {
                                        GetSetControl.WhoHaveTN = 1;
                                    }
                                }
                            }
                        }
                        fcall.MoveBtn = false;
                        fcall.repositioningStriker();
                    }
                } else if (ScoreMaintance.userScore < 0) {
                    // A pocket while in debt repays it by returning the shooter's white or black
                    // coins, each adding the current pointSetAll, which is the value of the coin
                    // just pocketed, not of the one returned. Example: at -5 after a black, the
                    // first coloured entry is returned, the score reaches 0 and later entries fail
                    // the test; the turn passes only when that value is 10.
                    foreach (KeyValuePair<string, string> keyValuePair in new List<KeyValuePair<string, string>>(coinPos.whataretheyUser)) {
                        if ((keyValuePair.Value.Equals("whitecoins") || keyValuePair.Value.Equals("blackcoins")) &&
                            ScoreMaintance.userScore < 0) {
                            ScoreMaintance.userScore += GetSetControl.pointSetAll;
                            cpcall.repositioningObj(keyValuePair.Key);
                            coinPos.whataretheyUser[keyValuePair.Key] = "freestyle";
                            smcall.UpdatePlayerscore(GetSetControl.WhoHaveTN);
                            if (GetSetControl.pointSetAll == 10) {
                                GetSetControl.WhoHaveTN = 1;
                            }
                        }
                    }
                } else {
                    // Plain pocket: add this coin's value and pass the turn, so a white adds 10
                    // and a black 5.
                    ScoreMaintance.userScore += GetSetControl.pointSetAll;
                    smcall.UpdatePlayerscore(GetSetControl.WhoHaveTN);
                    Debug.Log("freestyle11"+GetSetControl.pointSetAll);
                    GetSetControl.WhoHaveTN = 1;
                }

                // 160 is 135 plus the 25 red bonus. So 160 means every coin including the red is
                // scored, and 135 with the red still on the board means every coin is scored except
                // the red. The higher total wins, and a tie goes to the side whose turn it was.
                if (ScoreMaintance.userScore + ScoreMaintance.playerScore == 160) {
                    if (ScoreMaintance.userScore >= ScoreMaintance.playerScore) {
                        // whiteCount and blackCount tally the user's map entries still labelled
                        // with a colour; coins returned on fouls were relabelled 'freestyle' and
                        // are left out. These counts are passed to matchwinorlosspanel in place of
                        // a score.
                        var whiteCount = 0;
                        var blackCount = 0;
                        foreach (KeyValuePair<string, string> keyValuePair in coinPos.whataretheyUser) {
                            if (keyValuePair.Value == "whitecoins") {
                                whiteCount++;
                            } else if (keyValuePair.Value == "blackcoins") {
                                blackCount++;
                            }
                        }

                        smcall.matchwinorlosspanel(1, 1, GetSetControl.packedtedCoinUR, whiteCount, blackCount);
                    } else {
                        var whiteCount = 0;
                        var blackCount = 0;
                        foreach (KeyValuePair<string, string> keyValuePair in coinPos.whataretheyUser) {
                            if (keyValuePair.Value == "whitecoins") {
                                whiteCount++;
                            } else if (keyValuePair.Value == "blackcoins") {
                                blackCount++;
                            }
                        }

                        smcall.matchwinorlosspanel(1, 0, GetSetControl.packedtedCoinUR, whiteCount, blackCount);
                    }
                } else if (ScoreMaintance.userScore + ScoreMaintance.playerScore == 135 && ScoreMaintance.redcoinnow) {
                    var whiteCount = 0;
                    var blackCount = 0;
                    foreach (KeyValuePair<string, string> keyValuePair in coinPos.whataretheyUser) {
                        if (keyValuePair.Value == "whitecoins") {
                            whiteCount++;
                        } else if (keyValuePair.Value == "blackcoins") {
                            blackCount++;
                        }
                    }
                    smcall.matchwinorlosspanel(1, ScoreMaintance.userScore >= ScoreMaintance.playerScore ? 1 : 0, GetSetControl.packedtedCoinUR, whiteCount, blackCount);
                }
            } else if (GetSetControl.WhoHaveTN == 1 && MainMenuController.selectedplaystyle == 1) {
                // The opponent is steered to the red once it has 120 or more and the red is still
                // unclaimed; otherwise the target is set to 'Freestyle'.
                if (ScoreMaintance.playerScore>= 120 && ScoreMaintance.redcoinnow) {
                    GetSetControl.whichcoinyours = "redcoins";
                } else{
                    GetSetControl.whichcoinyours = "Freestyle";
                }
                if (GetSetControl.packetcoincountR == 1) {
                    GetSetControl.packetNextCoinChance = true;
                    smcall.ennabledisablered(1, true);
                    // The cover test reads FindU here too, because in freestyle the classification
                    // step adds to FindU for either side's coin.
                    if (GetSetControl.packetcoincountFindU >= 1) {
                        ScoreMaintance.playerScore += (25 + GetSetControl.pointSetAll);
                        smcall.UpdatePlayerscore(GetSetControl.WhoHaveTN);
                        GetSetControl.WhoHaveTN = 0;
                        GetSetControl.packedtedCoinPR = 1;
                        ScoreMaintance.redcoinnow = false;
                        GetSetControl.packetcoincountR = 0;
                        GetSetControl.packetNextCoinChance = false;
                    } else {
                        GetSetControl.WhoHaveTN = 0;
                    }
                } else if (col.name == "Striker") {

                    // Same flat 5-point penalty as on the user's side when the opponent has no
                    // points.
                    if (ScoreMaintance.playerScore <= 0) {
                        ScoreMaintance.playerScore -= 5;
                        smcall.UpdatePlayerscore(GetSetControl.WhoHaveTN);
                        fcall.MoveBtn = false;
                        fcall.repositioningStriker();
                    } else {
                        // The opponent's foul takes a coin back from its own pocketed map, costing
                        // 1 point, not the coin's value.
                        foreach (KeyValuePair<string, string> keyValuePair in new List<KeyValuePair<string, string>>(coinPos.whataretheyPlayer)) {
                            if ((keyValuePair.Value.Equals("whitecoins") || keyValuePair.Value.Equals("blackcoins")) &&
                                GetSetControl.packetcoincountS == 1) {
                                GetSetControl.packetcoincountS--;
                                cpcall.repositioningObj(keyValuePair.Key);
                                coinPos.whataretheyPlayer[keyValuePair.Key] = "freestyle";
                                ScoreMaintance.playerScore--;
                                smcall.UpdatePlayerscore(GetSetControl.WhoHaveTN);
                            }
                        }
                        fcall.MoveBtn = false;
                        fcall.repositioningStriker();
                    }
                } else if (ScoreMaintance.playerScore < 0) {
                    // Opponent's debt repayment, as on the user's side: each returned coin adds
                    // the current pointSetAll, and the turn goes back to the user only when that
                    // value is 10.
                    foreach (KeyValuePair<string, string> keyValuePair in new List<KeyValuePair<string, string>>(coinPos.whataretheyPlayer)) {
                        if ((keyValuePair.Value.Equals("whitecoins") || keyValuePair.Value.Equals("blackcoins")) &&
                            ScoreMaintance.playerScore < 0) {
                            cpcall.repositioningObj(keyValuePair.Key);
                            coinPos.whataretheyPlayer[keyValuePair.Key] = "freestyle";
                            ScoreMaintance.playerScore += GetSetControl.pointSetAll;
                            smcall.UpdatePlayerscore(GetSetControl.WhoHaveTN);
                            if (GetSetControl.pointSetAll == 10) {
                                GetSetControl.WhoHaveTN = 0;
                            }
                        }
                    }
                } else {
                    // Plain opponent pocket: add the coin's value and hand the turn to the user.
                    ScoreMaintance.playerScore += GetSetControl.pointSetAll;
                    smcall.UpdatePlayerscore(GetSetControl.WhoHaveTN);
                    GetSetControl.WhoHaveTN = 0;
                }

                if (ScoreMaintance.userScore + ScoreMaintance.playerScore == 160) {
                    // As on the user's turn, the colour counts are taken from whataretheyUser, and
                    // a tie passes 0.
                    if (ScoreMaintance.playerScore >= ScoreMaintance.userScore) {
                        var whiteCount = 0;
                        var blackCount = 0;
                        foreach (KeyValuePair<string, string> keyValuePair in coinPos.whataretheyUser) {
                            if (keyValuePair.Value == "whitecoins") {
                                whiteCount++;
                            } else if (keyValuePair.Value == "blackcoins") {
                                blackCount++;
                            }
                        }

                        smcall.matchwinorlosspanel(1, 0, GetSetControl.packedtedCoinUR, whiteCount, blackCount);
                    } else {
                        var whiteCount = 0;
                        var blackCount = 0;
                        foreach (KeyValuePair<string, string> keyValuePair in coinPos.whataretheyUser) {
                            if (keyValuePair.Value == "whitecoins") {
                                whiteCount++;
                            } else if (keyValuePair.Value == "blackcoins") {
                                blackCount++;
                            }
                        }

                        smcall.matchwinorlosspanel(1, 1, GetSetControl.packedtedCoinUR, whiteCount, blackCount);
                    }

                } else if (ScoreMaintance.userScore + ScoreMaintance.playerScore == 135 && ScoreMaintance.redcoinnow) {
                    var whiteCount = 0;
                    var blackCount = 0;
                    foreach (KeyValuePair<string, string> keyValuePair in coinPos.whataretheyUser) {
                        if (keyValuePair.Value == "whitecoins") {
                            whiteCount++;
                        } else if (keyValuePair.Value == "blackcoins") {
                            blackCount++;
                        }
                    }
                    smcall.matchwinorlosspanel(1, ScoreMaintance.playerScore >= ScoreMaintance.userScore ? 0 : 1, GetSetControl.packedtedCoinUR, whiteCount, blackCount);

                }
            }
        }

    }
}
