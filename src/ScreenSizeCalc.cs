using UnityEngine;
/// <summary>
/// This class help in settings background images according to aspect ratios.
/// </summary>
public class ScreenSizeCalc : MonoBehaviour
{
    public GameObject NormalBG;
    public GameObject HDBg;

    /// <summary>
    /// Checking for Aspect ratios
    /// </summary>
    void Start ()
    {
        // Integer division: 1920/1080 gives 1, so any width from the height up to just under twice
        // it picks the HD background.
        if (Screen.width / Screen.height == 1)
        {
            HDBg.SetActive(true);
            NormalBG.SetActive(false);
        }
        else
        {
            NormalBG.SetActive(true);
            HDBg.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
