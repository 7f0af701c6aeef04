using UnityEngine;

namespace Scripts.MainMenuScript
{
    /// <summary>
    /// Two-finger pinch zoom for the assigned camera, in orthographic or perspective mode.
    /// </summary>
    public class PinchZoom : MonoBehaviour
    {
        public Camera camera;

        /// <summary>
        /// Field-of-view degrees per pixel of change in finger spacing.
        /// </summary>
        public float perspectiveZoomSpeed = 0.5f;        // The rate of change of the field of view in perspective mode.
        public float orthoZoomSpeed = 0.5f;        // The rate of change of the orthographic size in orthographic mode.
        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            // If there are two touches on the device...
            // Zoom runs only with exactly two touches; a third finger stops the gesture.
            if (Input.touchCount == 2)
            {
                // Store both touches.
                Touch touchZero = Input.GetTouch(0);
                Touch touchOne = Input.GetTouch(1);

                // Find the position in the previous frame of each touch.
                // Subtracting this frame's movement recovers each finger's previous position, so
                // no history has to be stored.
                Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
                Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;

                // Find the magnitude of the vector (the distance) between the touches in each frame.
                float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
                float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;

                // Find the difference in the distances between each frame.
                // The spacing difference (previous minus current) is positive as fingers close,
                // which zooms out. Spacing falling from 200 to 180 pixels gives +20, raising the
                // orthographic size by 10 at speed 0.5.
                float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;

                // If the camera is orthographic...
                if (camera.orthographic)
                {
                    // ... change the orthographic size based on the change in distance between the touches.
                    camera.orthographicSize += deltaMagnitudeDiff * orthoZoomSpeed;

                    // Make sure the orthographic size never drops below 0.1.
                    camera.orthographicSize = Mathf.Max(camera.orthographicSize, 0.1f);
                }
                else
                {
                    // Otherwise change the field of view based on the change in distance between the touches.
                    camera.fieldOfView += deltaMagnitudeDiff * perspectiveZoomSpeed;

                    // Clamp the field of view to make sure it's between 20 and 60.
                    camera.fieldOfView = Mathf.Clamp(camera.fieldOfView, 20f, 60f);
                }
            }
        }
    }
}
