/*
 * Shows the tips panel on load unless the player opted out. Start invokes opentipshere, which
 * reads the stored Donotagainopen flag. setornotagain copies the toggle into that flag, 1 when on
 * and 0 when off, so the choice holds across launches.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Scripts.MainMenuScript
{
    public class tipspanelscript : MonoBehaviour
    {
        public GameObject opentips;
        public Toggle setornot;
        // Use this for initialization
        void Start()
        {
            Invoke("opentipshere", 0f);
        }

        // Update is called once per frame
        void Update()
        {

        }

        public void opentipshere()
        {
            if (MainMenuController.Donotagainopen == 0)
            {
                opentips.SetActive(true);
            }
            else
            {
                opentips.SetActive(false);
            }

        }

        public void setornotagain()
        {
            if (setornot.isOn)
            {
                MainMenuController.Donotagainopen = 1;
                Debug.Log("checkIn" + MainMenuController.Donotagainopen);
            }
            else
            {

                MainMenuController.Donotagainopen = 0;
                Debug.Log("check OUt" + MainMenuController.Donotagainopen);
            }

        }

        /// <summary>
        /// Hides the panel for this session only and leaves the stored flag unchanged.
        /// </summary>
        public void closetipshere()
        {
            opentips.SetActive(false);
        }
    }
}
