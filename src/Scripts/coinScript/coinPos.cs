using System.Collections.Generic;
using UnityEngine;

namespace Scripts.coinScript
{
    /// <summary>
    /// Keeps the pocketed coins by name and puts a coin back on the board, at this object's own
    /// position, the board centre.
    /// </summary>
    public class coinPos : MonoBehaviour
    {
        /// <summary>
        /// Coin name to tag: every coin pocketed in the classic style, and the coins pocketed by the
        /// player (User) and the computer (Player).
        /// </summary>
        public static Dictionary<string, string> whataretheydisable = new Dictionary<string, string>();
        public static Dictionary<string, string> whataretheyUser = new Dictionary<string, string>();
        public static Dictionary<string, string> whataretheyPlayer = new Dictionary<string, string>();

        // Hidden coins can't be found by name, so the board's coins are kept here from the start.
        private Dictionary<string, GameObject> coins = new Dictionary<string, GameObject>();

        // Use this for initialization
        void Start()
        {
            whataretheydisable.Clear();
            whataretheyUser.Clear();
            whataretheyPlayer.Clear();
            foreach (string coinTag in new[] { "whitecoins", "blackcoins", "redcoins" })
            {
                foreach (GameObject coin in GameObject.FindGameObjectsWithTag(coinTag))
                    coins[coin.name] = coin;
            }
        }

        /// <summary>
        /// Puts the named coin back, shown, at the board centre. The maps stay as they are: the
        /// callers are walking them.
        /// </summary>
        public void repositioningObj(string coinname)
        {
            GameObject coin = coins[coinname];
            coin.SetActive(true);
            coin.transform.position = transform.position;
        }
    }
}
