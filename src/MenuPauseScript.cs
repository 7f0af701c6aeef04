/*
 * Toggles pause on each PausetheGame call, setting Time.timeScale to 0 and showing paseme[1] when
 * paused, or restoring 1 and paseme[0]. Start clears the static flag on each load.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuPauseScript : MonoBehaviour
{
    public static bool paused = false;
    public Image pausedImg;
    public Sprite[] paseme;
    // Use this for initialization
    void Start()
    {
        paused = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PausetheGame()
    {
        paused = !paused;
        if (paused)
        {
            pausedImg.sprite = paseme[1];
            Time.timeScale = 0;
        }
        else
        {
            pausedImg.sprite = paseme[0];
            Time.timeScale = 1;

        }

    }
}
