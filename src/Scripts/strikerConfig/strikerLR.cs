/*
 * Sweeps the attached object between two end points while turning it toward a named target, as a
 * search pass for a coin. SearchForCoin fills the shared static state (target, ends, direction,
 * count) and sets searchC, after which Update moves and rotates the object every frame. At each
 * end the direction flips and count rises. At the second end a possible hit starts one more sweep
 * via RotateSearchC, which turns toward GetSetControl.RotatePoin; otherwise the search stops and
 * PlayerAIController is told to continue.
 */
using UnityEngine;
using Scripts.controllerScript;
using Scripts.MainMenuScript;
using UnityEngine.UI;

namespace Scripts.strikerConfig {
    public class strikerLR : MonoBehaviour {
        /// <summary>
        /// Static so other classes and SearchForCoin can drive every instance: searchC gates
        /// Update, moveLR picks the left end as goal, posi switches rotation to the fixed `to`
        /// direction.
        /// </summary>
        public static bool moveLR, posi, searchC, rotating;
        public GameObject startpos, endpos;
        public Text dis;
        public static Transform target;
        private float str;
        public float speed = 5f;
        public static Vector3 leftSide, rightSide;
        private Quaternion to;
        // Use this for initialization
        void Start() {
            moveLR = false;
        }

        // Update is called once per frame
        void Update() {
            if (searchC) {
                if (moveLR) {
                    transform.position = Vector3.MoveTowards(transform.position, leftSide, speed * Time.deltaTime);
                } else {
                    transform.position = Vector3.MoveTowards(transform.position, rightSide, speed * Time.deltaTime);
                }

                if (posi) {
                    // Capped at 1 so a long frame lands on the goal rotation instead of
                    // overshooting; at 60 fps, 50/60 ≈ 0.83 of the remaining angle is covered per
                    // frame.
                    str = Mathf.Min(50 * Time.deltaTime, 1);
                    transform.rotation = Quaternion.Lerp(transform.rotation, to, str);
                } else {
                    Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
                    str = Mathf.Min(50 * Time.deltaTime, 1);
                    transform.rotation = Quaternion.Lerp(transform.rotation, rotation, str);
                }

                // Exact equality works because MoveTowards returns the goal itself once the
                // remaining distance fits in one step.
                if (transform.position.Equals(leftSide) || transform.position.Equals(rightSide)) {
                    moveLR = !moveLR;
                    // count is 1 after SearchForCoin and grows by one per end reached, so the
                    // first end only reverses direction. At the second end (count 2) a possible
                    // hit runs one more sweep; the end after it, or a second end without one,
                    // ends the search.
                    if (count >= 2) {
                        searchC = false;
                        // The count == 2 test limits the extra sweep to one, since the next end
                        // arrives with count 3.
                        if (GetSetControl.GetBoolean("PossibleHit") && count == 2) {
                            RotateSearchC();
                            posi = true;
                        } else {
                            posi = false;
                            count = 1;
                            PlayerAIController.statuschange(2);
                            PlayerAIController.processcontinue = true;
                            Debug.Log("Change the Next Coins");
                        }
                    }
                    count++;
                }
            }
        }

        public static int count = 1;

        /// <summary>
        /// Throws if no object has that name or it lacks a Transform. Board 4 uses ends near x =
        /// ±16.83 at z = -20.6, other boards ±8.7 at z = -18.0, all at the same height.
        /// </summary>
        public static void SearchForCoin(string targetname) {
            posi = false;
            count = 1;
            target = GameObject.Find(targetname).GetComponent<Transform>();
            if (target.position.x >= 0.0f) {
                if (MainMenuController.selectedSoloBoard == 4) {
                    leftSide = new Vector3(-16.83f, 4.45257f, -20.6f);
                    if (target.position.x < 16.83) {
                        rightSide = new Vector3(16.82f, 4.45257f, -20.6f);
                    } else {
                        rightSide = new Vector3(16.83f, 4.45257f, -20.6f);
                    }
                } else {
                    leftSide = new Vector3(-8.7f, 4.45257f, -18.0f);
                    if (target.position.x < 8.7) {
                        rightSide = new Vector3(8.7f, 4.45257f, -18.0f);
                    } else {
                        rightSide = new Vector3(8.7f, 4.45257f, -18.0f);
                    }
                }
                // A target at or right of centre starts the sweep toward the left end; one left of
                // centre starts toward the right.
                moveLR = true;
            } else {
                if (MainMenuController.selectedSoloBoard == 4) {
                    if (target.position.x > -16.83) {
                        leftSide = new Vector3(-16.82f, 4.45257f, -20.6f);
                    } else {
                        leftSide = new Vector3(-16.83f, 4.45257f, -20.6f);
                    }
                    rightSide = new Vector3(16.83f, 4.45257f, -20.6f);
                } else {
                    if (target.position.x > -8.7) {
                        leftSide = new Vector3(-8.7f, 4.45257f, -18.0f);
                    } else {
                        leftSide = new Vector3(-8.7f, 4.45257f, -18.0f);
                    }
                    rightSide = new Vector3(8.7f, 4.45257f, -18.0f);
                }
                moveLR = false;
            }
            Debug.Log(target.position.x);
            searchC = true;
        }

        /// <summary>
        /// `to` is computed once from the current position, so the following sweep turns toward
        /// that fixed direction rather than tracking the moving object.
        /// </summary>
        public void RotateSearchC() {
            rotating = true;
            searchC = true;
            to = Quaternion.LookRotation(GetSetControl.RotatePoin - transform.position);
        }
    }
}
