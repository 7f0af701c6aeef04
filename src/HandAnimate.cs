/*
 * Drives an animated hand that follows the striker. Start caches the Animator and the depth of
 * InObjpos, then after one second PlayIdleAniIn raises the animator flags and sends the hand
 * forward. Each frame, while WhoHaveTN is 0 and the hand is not retreating, the target InObjpos is
 * placed beside the striker, offset by the static l_shot and r_shot flags. The hand then moves
 * toward that target, or toward backObj when moveback is set. PlayHandAni clears the animator bool
 * and shot flag it consumed, and PlayIdleAniOut clears all three bools and sends the hand back.
 */
using UnityEngine;

public class HandAnimate : MonoBehaviour
{
    private Animator ani;
    public static bool l_shot = false;
    public static bool r_shot;
    public GameObject backObj;
    public GameObject InObjpos;
    private bool moveback = true;
    /// <summary>
    /// Depth of InObjpos captured in Start; each later placement reuses it, so the target keeps its
    /// starting z except on a left shot, which puts it 5 lower.
    /// </summary>
    public static float zvalu;
    public GameObject strikerPos;
    public GameObject swipeAni_UI;
    // Use this for initialization
    void Start()
    {
        ani = GetComponent<Animator>();
        zvalu = InObjpos.transform.position.z;
        Invoke("PlayIdleAniIn", 1);
    }



    // Update is called once per frame
    void Update()
    {

        if (Scripts.controllerScript.GetSetControl.WhoHaveTN == 0 && moveback == false)
        {
            if (!l_shot && !r_shot)
                InObjpos.transform.position = new Vector3(strikerPos.transform.position.x - 3.5f, InObjpos.transform.position.y, zvalu);
            else
            {
                if (l_shot)
                    InObjpos.transform.position = new Vector3(strikerPos.transform.position.x - 6.5f, InObjpos.transform.position.y, zvalu - 5f);
                else if (r_shot)
                    InObjpos.transform.position = new Vector3(strikerPos.transform.position.x, InObjpos.transform.position.y, zvalu);
            }
        }


        if (Input.GetKeyDown(KeyCode.H))
        {
            ani.SetBool("makeshot", true);
            moveback = false;

        }



        // True unless both shot flags are set at once, so the hand keeps moving in every other
        // case.
        if (!l_shot || !r_shot)
        {
            if (moveback)
                transform.position = Vector3.MoveTowards(transform.position, backObj.transform.position, 30 * Time.deltaTime);
            else
                transform.position = Vector3.MoveTowards(transform.position, InObjpos.transform.position, 30 * Time.deltaTime);
        }

    }




    public void PlayHandAni(float plyspeed)
    {
        if (!l_shot && !r_shot)
        {
            ani.SetBool("makeshot", false);
            ani.speed = plyspeed;
        }
        else
        {
            if (l_shot)
            {
                ani.SetBool("leftshot", false);
                // A left shot plays at a fixed speed of 4 and ignores the passed speed.
                ani.speed = 4;
                InObjpos.transform.position = new Vector3(strikerPos.transform.position.x - 3.5f, InObjpos.transform.position.y, zvalu);
                l_shot = false;
            }
            else if (r_shot)
            {
                ani.SetBool("rightshot", false);
                ani.speed = plyspeed;
                InObjpos.transform.position = new Vector3(strikerPos.transform.position.x - 3.5f, InObjpos.transform.position.y, zvalu);
                r_shot = false;
            }
        }
    }

    public void PlayIdleAniIn()
    {
        if (Scripts.controllerScript.GetSetControl.WhoHaveTN == 0)
        {
            ani.SetBool("makeshot", true);
            ani.SetBool("leftshot", true);
            ani.SetBool("rightshot", true);
            Scripts.strikerConfig.strikerLR.moveLR = true;
            moveback = false;
            swipeAni_UI.SetActive(true);
        }
    }

    public void PlayIdleAniOut()
    {
        ani.SetBool("makeshot", false);
        ani.SetBool("leftshot", false);
        ani.SetBool("rightshot", false);
        swipeAni_UI.SetActive(false);
        moveback = true;
    }
}
