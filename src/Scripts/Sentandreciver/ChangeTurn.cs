using UnityEngine;

namespace Scripts.Sentandreciver
{
    /// <summary>
    /// Puts the striker back where it stood when the scene started, and hides its trail.
    /// </summary>
    public class ChangeTurn : MonoBehaviour
    {
        public GameObject striker, trail;
        private Vector3 startPosition;

        // Use this for initialization
        void Start()
        {
            startPosition = striker.transform.position;
        }

        public void RepositionStrikerObje()
        {
            striker.SetActive(true);
            striker.transform.position = startPosition;
            striker.GetComponent<Rigidbody>().velocity = Vector3.zero;
        }

        public void changeTrailHide()
        {
            trail.SetActive(false);
        }
    }
}
