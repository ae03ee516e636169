/*
 * Turns this object about its vertical axis as the first touch is dragged sideways, with a full
 * screen width giving 180 degrees. For example, on a 1080-pixel-wide screen a 540-pixel drag adds
 * 90.
 */
using UnityEngine;

public class VirtualTourTouchPan : MonoBehaviour
{
    private Vector3 firstPoint;
    private Vector3 secondPoint;
    private float xAngle = 0.0f; //angle for axes x for rotation
    private float yAngle = 0.0f;
    private float xAngleTemp; //temp variable for angle
    private float yAngleTemp;

    void Start()
    {
        xAngle = 0;
        yAngle = 0;
        transform.localEulerAngles = new Vector3(0, xAngle, 0);
    }

    void Update()
    {
        if (Input.touchCount > 0)
        {
            // Angles are measured from where the touch began, so each drag continues from the
            // angle the last one left.
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                firstPoint = Input.GetTouch(0).position;
                xAngleTemp = xAngle;
                yAngleTemp = yAngle;
            }
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                secondPoint = Input.GetTouch(0).position;
                xAngle = xAngleTemp + (secondPoint.x - firstPoint.x) * 180 / Screen.width;
                yAngle = yAngleTemp - (secondPoint.y - firstPoint.y) * 90 / Screen.height;

                transform.localEulerAngles = new Vector3(0, xAngle, 0);
            }
        }
    }
}
