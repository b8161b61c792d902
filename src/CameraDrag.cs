/*
 * Pans the camera over the X/Z plane while the right mouse button is held, inside a rectangle that
 * shrinks as the orthographic size grows. Each frame Update pans only if the pointer moved since
 * the last frame, and otherwise snaps an out-of-range camera back to the nearest edge.
 */
using UnityEngine;

public class CameraDrag : MonoBehaviour
{
    public float dragSpeed = 10;

    private Vector3 dragOrigin;

    private Vector3 lastMousePos;

    void Start()
    {
        lastMousePos = Input.mousePosition;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(1))
        {
            dragOrigin = Input.mousePosition;
        }
        else if (Input.GetMouseButton(1) && mouseDelta.magnitude >= 1f)
        {
            Transform cameraTransform = Camera.main.transform;
            // Example: orthographic size 10 gives right limit 74.52 and up limit 32.26; left and
            // down mirror them around zero.
            float rightLimit = (Camera.main.orthographicSize * -1.72f) + 91.72f;
            float leftLimit = -rightLimit;
            float upLimit = (Camera.main.orthographicSize * -0.86f) + 40.86f;
            float downLimit = -upLimit;

            if (cameraTransform.position.x >= leftLimit && cameraTransform.position.x <= rightLimit && cameraTransform.position.z <= upLimit && cameraTransform.position.z >= downLimit)
            {
                // dragOrigin stays at the press point while the button is held, so speed follows
                // total distance from that point, not per-frame motion.
                Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - dragOrigin);
                Vector3 move = new Vector3(-pos.x * dragSpeed, 0, -pos.y * dragSpeed);
                transform.Translate(move, Space.World);
            }
            else if (cameraTransform.position.x < leftLimit)
            {
                // Only one axis is clamped per frame, and no pan happens on that frame.
                cameraTransform.position = new Vector3(leftLimit, cameraTransform.position.y, cameraTransform.position.z);
            }
            else if (cameraTransform.position.x > rightLimit)
            {
                cameraTransform.position = new Vector3(rightLimit, cameraTransform.position.y, cameraTransform.position.z);
            }
            else if (cameraTransform.position.z > upLimit)
            {
                cameraTransform.position = new Vector3(cameraTransform.position.x, cameraTransform.position.y, upLimit);
            }
            else if (cameraTransform.position.z < downLimit)
            {
                cameraTransform.position = new Vector3(cameraTransform.position.x, cameraTransform.position.y, downLimit);
            }
        }
        else
        {
            dragOrigin = Input.mousePosition;
        }
        // Recorded last so that mouseDelta compares against the previous frame.
        lastMousePos = Input.mousePosition;
    }

    private Vector3 mouseDelta { get { return Input.mousePosition - lastMousePos; } }
}
