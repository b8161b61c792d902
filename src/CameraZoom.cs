using UnityEngine;

public class CameraZoom : MonoBehaviour
{  
    Camera cameraView;

    // Start is called before the first frame update
    void Start()
    {
        cameraView = GetComponent<Camera>();
    }

    // Update is called once per frame
    void Update()
    {
        float scrollMouse = Input.mouseScrollDelta.y;
        // One scroll notch changes size by 2, kept strictly between 0 and 30.
        if (scrollMouse <= -1.0f && cameraView.orthographicSize + 2 < 30)
        {
            cameraView.orthographicSize += 2f;
        }
        else if (scrollMouse >= 1.0f && cameraView.orthographicSize - 2 > 0)
        {
            cameraView.orthographicSize -= 2f;
        }
    }
}
