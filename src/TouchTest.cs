/*
 * Sets this object's rotation each frame from the device gyroscope attitude, converted by fixed
 * turns, then turns it back by a stored y-angle calibration. CalibrateYAngle records how far the
 * gyro yaw has moved from the object's starting yaw. Single-finger drags add to the pitch and
 * speed values.
 */
using UnityEngine;
public class TouchTest : MonoBehaviour 
{
    private float initialYAngle;
    private float appliedGyroYAngle;
    private float calibrationYAngle;
    private Vector2 defaultPos;
    private Vector2 movedPos;
    private Vector3 iPos;
    private Vector3 cPos;
    public float speed = 0f;
    public float pitch = 0f;

    // Use this for initialization
    void Start () 
	{
        Input.gyro.enabled = true;
        Application.targetFrameRate = 60;
        initialYAngle = transform.eulerAngles.y;
	}

	void Update () 
	{
        if(Input.touchCount == 1)
        {
            if(Input.GetTouch(0).phase ==  TouchPhase.Began)
            {
                iPos = Input.GetTouch(0).position;
            }
            else if(Input.GetTouch(0).phase ==  TouchPhase.Moved)
            {
                cPos = Input.GetTouch(0).position;
                // Moves count only beyond 100 pixels from the touch start on each axis, and each
                // Moved frame adds the whole offset again; e.g. 150 px up adds 0.75 to pitch on
                // every such frame.
                if(Mathf.Abs(cPos.y - iPos.y) > 100)
                {
                    pitch += (cPos.y/200) - (iPos.y/200);
                }

                if(Mathf.Abs(cPos.x - iPos.x) > 100)
                {
                    // Likewise, 150 px to the right adds 15 to speed on each Moved frame.
                    speed += (cPos.x/10) - (iPos.x/10);
                }
            }
            else if(Input.GetTouch(0).phase ==  TouchPhase.Ended)
            {
                speed = speed;
            }
        }

        ApplyGyroRotation();
        ApplyCalibration();

    }

    public void CalibrateYAngle()
    {
        // E.g. a starting yaw of 30 and a current gyro yaw of 75 give 45, so ApplyCalibration
        // turns the object back to 30.
        calibrationYAngle = appliedGyroYAngle - initialYAngle;
    }

    void ApplyGyroRotation()
    {
        // Assigning the attitude replaces the whole rotation each frame, so the calibration turn
        // applied afterward never accumulates.
        transform.rotation = Input.gyro.attitude;
        transform.Rotate(0f, 0f, 180f, Space.Self);
        // The two fixed turns (180 about its own z, then 90 about world x and 180 about world y)
        // map the gyro attitude into this object's frame.
        transform.Rotate(90f, 180f, 0f, Space.World);     
        appliedGyroYAngle = transform.eulerAngles.y;
    }

    void ApplyCalibration()
    {
        transform.Rotate(0f, -calibrationYAngle, 0f, Space.World);    
    }

    void UpdateSkyBox()
    {
        transform.GetComponent<Skybox>().material.SetFloat("_Rotation", speed/30);
    }
}
