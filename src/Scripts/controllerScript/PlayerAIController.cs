using System.Collections.Generic;
using Scripts.strikerConfig;
using UnityEngine;

namespace Scripts.controllerScript
{
    /// <summary>
    /// The computer's turn: picks a coin on the board and starts the striker's sweep toward it.
    /// </summary>
    public class PlayerAIController : MonoBehaviour
    {
        /// <summary>
        /// 2 once a sweep has ended without a shot, so the next coin is picked.
        /// </summary>
        public static int status;
        public static bool processcontinue;
        private int coinIndex;
        private static readonly string[] coinTags = { "whitecoins", "blackcoins", "redcoins" };

        // Use this for initialization
        void Start()
        {
            status = 0;
            processcontinue = true;
            coinIndex = 0;
        }

        // Update is called once per frame
        void Update()
        {
            if (GetSetControl.WhoHaveTN == 1 && processcontinue)
            {
                processcontinue = false;
                List<GameObject> coins = new List<GameObject>();
                foreach (string coinTag in coinTags)
                {
                    if (coinTag == GetSetControl.whichcoinyours || System.Array.IndexOf(coinTags, GetSetControl.whichcoinyours) < 0)
                        coins.AddRange(GameObject.FindGameObjectsWithTag(coinTag));
                }
                if (coins.Count == 0)
                    return;
                if (status == 2)
                {
                    coinIndex++;
                    status = 0;
                }
                strikerLR.SearchForCoin(coins[coinIndex % coins.Count].name);
            }
        }

        public static void statuschange(int newstatus)
        {
            status = newstatus;
        }
    }
}
