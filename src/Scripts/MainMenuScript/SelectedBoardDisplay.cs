/*
 * Shows one of two board previews: boardvisible enables bord4display when the stored
 * selectedSoloBoard is 4, and board6diplay for any other value, including 0 before a board is
 * chosen.
 */
using UnityEngine;

namespace Scripts.MainMenuScript
{
    public class SelectedBoardDisplay : MonoBehaviour
    {

        public GameObject bord4display, board6diplay;
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {

        }

        public void boardvisible()
        {
            if (MainMenuController.selectedSoloBoard == 4)
            {
                bord4display.SetActive(true);
                board6diplay.SetActive(false);
            }
            else
            {
                bord4display.SetActive(false);
                board6diplay.SetActive(true);
            }
        }
    }
}
