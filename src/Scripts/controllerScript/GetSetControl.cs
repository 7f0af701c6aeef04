using UnityEngine;

namespace Scripts.controllerScript
{
    /// <summary>
    /// The match state shared by the pocket triggers, the computer's sweep and the hand. ScoreMaintance
    /// sets it back when a board scene starts.
    /// </summary>
    public class GetSetControl
    {
        /// <summary>
        /// Whose turn it is: 0 is the player, 1 the computer. IdentifyTN keeps whose turn it was when
        /// the last coin fell.
        /// </summary>
        public static int WhoHaveTN, IdentifyTN;
        public static int packedtedCoinW, packedtedCoinB;

        /// <summary>
        /// 1 once the player (UR) or the computer (PR) has covered the red.
        /// </summary>
        public static int packedtedCoinUR, packedtedCoinPR;
        public static int packetcoincountFindU, packetcoincountFindP, packetcoincountR, packetcoincountS, packetcoincountB;

        /// <summary>
        /// Freestyle value of the last coin pocketed: 10 for white, 5 for black.
        /// </summary>
        public static int pointSetAll;
        public static bool packetNextCoinChance;

        /// <summary>
        /// The tag of the coins the computer goes for; any other value means any coin.
        /// </summary>
        public static string whichcoinyours;

        /// <summary>
        /// The board centre at the striker's height, which the computer's striker turns toward.
        /// </summary>
        public static Vector3 RotatePoin = new Vector3(0f, 4.45257f, 0f);

        /// <summary>
        /// A stored flag: 1 in PlayerPrefs is true, anything else or a missing key false.
        /// </summary>
        public static bool GetBoolean(string key)
        {
            return PlayerPrefs.GetInt(key) == 1;
        }
    }
}
