using UnityEngine;

//Roomname text pivot in minimap,so when the player moves the text also rotate and faces the player camera. 
public class TextLookAtCamera : MonoBehaviour
{
    public GameObject cam;

    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        transform.LookAt(cam.transform);
        // After LookAt aims forward at the camera, this adds local Euler angles of (-90, -179, 0)
        // so the text faces the camera.
        transform.Rotate(Vector3.up - new Vector3(90, 180, 0));
    }
}
