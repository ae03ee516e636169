/*
 * Toggles a minimap between a small and an enlarged view; Zoom and close set the same four objects
 * to opposite states.
 */
using UnityEngine;

public class InLargeMiniMap : MonoBehaviour
{
    public GameObject largeImage, smallImage, closeButton,plane;

	// Use this for initialization
	void Start ()
    {
        
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    public void Zoom()
    {
        // The plane is halved while the map is enlarged; close sets it back to full scale.
        plane.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        largeImage.SetActive(true);
        smallImage.SetActive(false);
        closeButton.SetActive(true);
    }
    public void close()
    {
        plane.transform.localScale = new Vector3(1, 1, 1);
        largeImage.SetActive(false);
        smallImage.SetActive(true);
        closeButton.SetActive(false);
    }
}
