/*
 * Moves the striker with physics and manages its aim line. shootstrikerNow stores the force, hides
 * the line and sets the shoot flag, and FixedUpdate then applies that force once along the
 * striker's forward axis. When the rigidbody sleeps after a shot, FixedUpdate shows the line again
 * and calls repositioningStriker, which resets rotation and has ChangeTurn place the striker. The
 * static LaserReflection1.shotconf flag is off during a shot and on while aiming. Start finds
 * peers by object name, so Striker, changeTurn and NetConnectController must exist in the scene.
 */
using UnityEngine;
namespace Scripts.NBCarromScripts
{
    public class Force1 : MonoBehaviour
    {
        public float moveforce, Upforce;
        private Rigidbody rb;
        public bool MoveBtn;
        public bool shoot;


        private LineRenderer lr;
        private Vector3 movementCurrentDirection, normal;
        Vector3 reflectionDirection;
        public float speed;

        public Scripts.Sentandreciver.ChangeTurn ctcall;
        public Scripts.Sentandreciver.ReceiverCarrom rccall;



        void Start()
        {
            rb = GetComponent<Rigidbody>();
            lr = GameObject.Find("Striker").GetComponent<LineRenderer>();
            ctcall = GameObject.Find("changeTurn").GetComponent<Scripts.Sentandreciver.ChangeTurn>();
            rccall = GameObject.Find("NetConnectController").GetComponent<Scripts.Sentandreciver.ReceiverCarrom>();
            MoveBtn = false;

        }


        // A key press lasts one frame, which may hold no physics step or several, so it is read
        // here and handed on through the shoot flag.
        void Update()
        {
            if (Input.GetKeyDown(KeyCode.G))
                shoot = true;
        }

        void FixedUpdate()
        {
            float moveHorizontal = Input.GetAxis("Horizontal") * moveforce;
            float moveVertical = Input.GetAxis("Vertical") * moveforce;

            // The shoot flag carries a request from shootstrikerNow or the G key into the physics
            // step, and clearing it means each request applies force once.
            if (shoot)
            {
                MoveBtn = true;
                rb.AddForce(transform.forward * moveforce);
                shoot = false;
            }
            // MoveBtn marks a shot in progress; without it, a resting striker would be
            // repositioned on every physics step.
            if (rb.IsSleeping() && MoveBtn)
            {
                MoveBtn = false;
                lr.enabled = true;
                repositioningStriker();

            }


        }


        /// <summary>
        /// The force is kept in moveforce, so a later G-key shot reuses it until the next call; the
        /// call also starts the turn timer and hides the trail.
        /// </summary>
        public void shootstrikerNow(float moverforce)
        {
            LaserReflection1.shotconf = false;
            lr.enabled = false;
            MoveBtn = true;
            moveforce = moverforce;
            shoot = true;
            rccall.callTimerNow();
            ctcall.changeTrailHide();

        }

        public void repositioningStriker()
        {


            lr.enabled = true;
            LaserReflection1.shotconf = true;

            rb.transform.rotation = Quaternion.identity;
            ctcall.RepositionStrikerObje();

        }
        /// <summary>
        /// Hides the aim line without firing; shootstrikerRepo undoes this the same way
        /// repositioningStriker does.
        /// </summary>
        public void shootstrikerSpeed()
        {
            LaserReflection1.shotconf = false;
            lr.enabled = false;
        }

        public void shootstrikerRepo()
        {
            lr.enabled = true;
            LaserReflection1.shotconf = true;

            rb.transform.rotation = Quaternion.identity;
            ctcall.RepositionStrikerObje();
        }


        void OnCollisionEnter(Collision col)
        {
            if (col.collider.tag == "Mirrors")
            {
                Debug.Log("hit some");
            }
        }

        public void ShowThePlayerLaserView()
        {
            LaserReflection1.shotconf = true;
            lr.enabled = true;
        }
    }
}
