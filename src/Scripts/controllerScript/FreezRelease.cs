using UnityEngine;

namespace Scripts.controllerScript
{
    public class FreezRelease : MonoBehaviour
    {
        /// <summary>
        /// Hides the pocketed object, so the pocket trigger counts it once.
        /// </summary>
        public void PocketedCoinHide(string coinname)
        {
            GameObject pocketed = GameObject.Find(coinname);
            if (pocketed != null)
                pocketed.SetActive(false);
        }
    }
}
