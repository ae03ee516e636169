/*
 * Turns this object to face uiCamera every frame, then turns it one more degree about its own y
 * axis.
 */
using UnityEngine;
public class LookAt : MonoBehaviour 
{
    public GameObject uiCamera;

	void Start () 
	{
	
	}
	
	void Update () 
	{
        transform.LookAt(uiCamera.transform);
        transform.Rotate(Vector3.up - new Vector3(0,0,0));
	}
}
