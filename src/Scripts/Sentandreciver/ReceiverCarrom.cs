using System.Linq;
using Scripts.NBCarromScripts;
using UnityEngine;
using UnityEngine.UI;

namespace Scripts.Sentandreciver
{
    /// <summary>
    /// Shows each player's pocketed coins and runs the turn timer.
    /// </summary>
    public class ReceiverCarrom : MonoBehaviour
    {
        public static bool strikerfall;

        /// <summary>
        /// One text a player, by player id.
        /// </summary>
        public Text[] playerScoreTexts;
        public Text timerText;
        public float turnTime = 30f;
        private float timeLeft;

        // Update is called once per frame
        void Update()
        {
            if (timeLeft > 0f)
            {
                timeLeft = Mathf.Max(0f, timeLeft - Time.deltaTime);
                timerText.text = timeLeft.ToString("0");
            }
        }

        /// <summary>
        /// Shows how many pocketed coins are credited to the player.
        /// </summary>
        public void ScoreUpdate(int playerID)
        {
            playerScoreTexts[playerID].text = CoinDetected.packetedname.Values.Count(id => id == playerID).ToString();
        }

        public void callTimerNow()
        {
            timeLeft = turnTime;
            timerText.text = timeLeft.ToString("0");
        }
    }
}
