/*
 * Switches an orbit camera between a default view and per-building views by applying
 * Orbit_Box_CamSettings components, and lets exteriorSlider set the local height of the active
 * target. IndividualView marks one building as open, and Update moves that building's target.
 * DefaultView opens or closes a button panel with a vertical-scale tween and clears every open
 * flag. The default target follows the slider every frame unless the panel is open while counter
 * is 0.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Serializable so the building array can be edited in the inspector.
/// </summary>
[System.Serializable]
public class IndividualBuildings
{
    public GameObject cameraSettings;
    public GameObject target;
    public bool isBuildingOpen;
}

public class MultipleBuildings : MonoBehaviour 
{
    public IndividualBuildings[] building;

    public GameObject orbitCam;
    public GameObject defaultOrbitCamSettings;
    public GameObject defaultTarget;
    public GameObject buttonParent;
    public GameObject individualTarget;
    public Slider exteriorSlider;
    private bool isDefaultViewOn;
    /// <summary>
    /// Set to 1 whenever the panel opens and never reset, so after the first open the default
    /// target follows the slider in every case.
    /// </summary>
    private int counter = 0;
    /// <summary>
    /// Last building chosen; it starts at 0, so Update checks building 0, whose flag stays false
    /// until that building is opened.
    /// </summary>
    private int index;

    /// <summary>
    /// On each enable the panel is collapsed if open, the default camera is applied and the slider
    /// returns to 25.
    /// </summary>
    public void OnEnable()
    {
        if (isDefaultViewOn)
        {
            // Scaling y to 0 collapses the panel while x and z stay at 1.
            iTween.ScaleTo(buttonParent, iTween.Hash(
                        "scale", new Vector3(1, 0, 1),
                        "speed", 4.4,
                        "easetype", "linear"
                    ));

            isDefaultViewOn = false;
        }
        defaultOrbitCamSettings.GetComponent<Orbit_Box_CamSettings>().Apply();
        exteriorSlider.value = 25;
    }

	/// <summary>
	/// Applies that building's camera settings and leaves it as the only open building; an
	/// out-of-range index throws before any flag changes.
	/// </summary>
	public void IndividualView(int index)
	{
        this.index = index;
        exteriorSlider.value = 25;
        building[index].cameraSettings.GetComponent<Orbit_Box_CamSettings>().Apply();
        for (int a = 0; a < building.Length; a++)
        {
            building[a].isBuildingOpen = false;
        }
        building[index].isBuildingOpen = true;
	}

    /// <summary>
    /// The first call opens the panel and leaves the camera; the next collapses it and reapplies
    /// the default camera. Either way no building stays open, and the slider returns to 25.
    /// </summary>
    public void DefaultView()
    {
        if (!isDefaultViewOn)
        {
            iTween.ScaleTo(buttonParent, iTween.Hash(
                        "scale", new Vector3(1,1,1),
                        "speed", 4.4, 
                        "easetype", "linear"
                    ));
            
            isDefaultViewOn = true;
            counter = 1;
        }
        else
        {
            iTween.ScaleTo(buttonParent, iTween.Hash(
                        "scale", new Vector3(1, 0, 1),
                        "speed", 4.4,
                        "easetype", "linear"
                    ));
            
            isDefaultViewOn = false;
            defaultOrbitCamSettings.GetComponent<Orbit_Box_CamSettings>().Apply();
        }

        for (int a = 0; a < building.Length; a++)
        {
            building[a].isBuildingOpen = false;
        }
        exteriorSlider.value = 25;
    }

    void Update()
    {
        // The bounds check also covers an empty building array.
        if (index >= 0 && index < building.Length)
        {
            if (building[index].isBuildingOpen)
            {
                // Only y follows the slider; x and z are kept.
                building[index].target.transform.localPosition = new Vector3(building[index].target.transform.localPosition.x, exteriorSlider.value, building[index].target.transform.localPosition.z);
            }
        }
        
        if (isDefaultViewOn && counter == 0)
        {
        }
        else
        {
            defaultTarget.transform.localPosition = new Vector3(defaultTarget.transform.localPosition.x, exteriorSlider.value, defaultTarget.transform.localPosition.z);  
        }
    }
}
