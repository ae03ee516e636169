/*
 * Opens an information panel when a building object is clicked and turns off camera controls while
 * it shows. OnMouseDown matches the clicked object's name against a fixed list; on a match it
 * activates InteractiveBuildingPanel, animates it to full scale and disables the Orbit_Box_Touch
 * and KgfSliderPan components, and OnClose animates the panel shut and enables both again, so the
 * two are meant to be called in pairs.
 */
using UnityEngine;
public class ExteriorToInterior : MonoBehaviour
{
    /// <summary>
    /// Panel that OnMouseDown activates and scales up; OnClose only scales it and never deactivates
    /// it.
    /// </summary>
    public GameObject InteractiveBuildingPanel;             
    /// <summary>
    /// Must carry an Orbit_Box_Touch component, because a null GetComponent result would make the
    /// enabled assignment throw.
    /// </summary>
    public GameObject KgfTouch;
    /// <summary>
    /// Must carry a KgfSliderPan component for the same reason.
    /// </summary>
    public GameObject SliderPanOrbit;

    /// <summary>
    /// Unity calls OnMouseDown on a click over this object's collider, so the script must sit on
    /// each clickable building object.
    /// </summary>
    public void OnMouseDown()
    {
        // Logs the same message for every click, whether or not the name matches a case.
        Debug.Log("Clicked on 3rd building");

        // Matching is by exact, case-sensitive object name; every listed case runs the same four
        // steps, and any other name falls through with no effect, so a new clickable building
        // needs its own case here.
        switch (gameObject.name)
        {
            case "VenusFront":
                // The panel is activated before the tween starts so the scale-up is visible.
                InteractiveBuildingPanel.SetActive(true);
                // iTween's speed option sets a rate rather than a duration, so the opening time
                // depends on how far the current scale is from 1.
                iTween.ScaleTo(InteractiveBuildingPanel, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "speed", 4.4, "easetype", "linear"));
                // Disabling these stops their Update callbacks until OnClose re-enables them.
                KgfTouch.GetComponent<Orbit_Box_Touch>().enabled = false;
                SliderPanOrbit.GetComponent<KgfSliderPan>().enabled = false;
                break;
            case "VenusBack":
                InteractiveBuildingPanel.SetActive(true);
                iTween.ScaleTo(InteractiveBuildingPanel, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "speed", 4.4, "easetype", "linear"));
                KgfTouch.GetComponent<Orbit_Box_Touch>().enabled = false;
                SliderPanOrbit.GetComponent<KgfSliderPan>().enabled = false;
                break;
            case "HeraFront":
                InteractiveBuildingPanel.SetActive(true);
                iTween.ScaleTo(InteractiveBuildingPanel, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "speed", 4.4, "easetype", "linear"));
                KgfTouch.GetComponent<Orbit_Box_Touch>().enabled = false;
                SliderPanOrbit.GetComponent<KgfSliderPan>().enabled = false;
                break;
            case "HeraBack":
                InteractiveBuildingPanel.SetActive(true);
                iTween.ScaleTo(InteractiveBuildingPanel, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "speed", 4.4, "easetype", "linear"));
                KgfTouch.GetComponent<Orbit_Box_Touch>().enabled = false;
                SliderPanOrbit.GetComponent<KgfSliderPan>().enabled = false;
                break;
            case "ZeusFront":
                InteractiveBuildingPanel.SetActive(true);
                iTween.ScaleTo(InteractiveBuildingPanel, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "speed", 4.4, "easetype", "linear"));
                KgfTouch.GetComponent<Orbit_Box_Touch>().enabled = false;
                SliderPanOrbit.GetComponent<KgfSliderPan>().enabled = false;
                break;
            case "ZeusBack":
                InteractiveBuildingPanel.SetActive(true);
                iTween.ScaleTo(InteractiveBuildingPanel, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "speed", 4.4, "easetype", "linear"));
                KgfTouch.GetComponent<Orbit_Box_Touch>().enabled = false;
                SliderPanOrbit.GetComponent<KgfSliderPan>().enabled = false;
                break;
            case "FloraFront":
                InteractiveBuildingPanel.SetActive(true);
                iTween.ScaleTo(InteractiveBuildingPanel, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "speed", 4.4, "easetype", "linear"));
                KgfTouch.GetComponent<Orbit_Box_Touch>().enabled = false;
                SliderPanOrbit.GetComponent<KgfSliderPan>().enabled = false;
                break;
            case "FloraBack":
                InteractiveBuildingPanel.SetActive(true);
                iTween.ScaleTo(InteractiveBuildingPanel, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "speed", 4.4, "easetype", "linear"));
                KgfTouch.GetComponent<Orbit_Box_Touch>().enabled = false;
                SliderPanOrbit.GetComponent<KgfSliderPan>().enabled = false;
                break;
            case "OrionFront":
                InteractiveBuildingPanel.SetActive(true);
                iTween.ScaleTo(InteractiveBuildingPanel, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "speed", 4.4, "easetype", "linear"));
                KgfTouch.GetComponent<Orbit_Box_Touch>().enabled = false;
                SliderPanOrbit.GetComponent<KgfSliderPan>().enabled = false;
                break;
            case "OrionBack":
                InteractiveBuildingPanel.SetActive(true);
                iTween.ScaleTo(InteractiveBuildingPanel, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "speed", 4.4, "easetype", "linear"));
                KgfTouch.GetComponent<Orbit_Box_Touch>().enabled = false;
                SliderPanOrbit.GetComponent<KgfSliderPan>().enabled = false;
                break;
            case "ArtemisFront":
                InteractiveBuildingPanel.SetActive(true);
                iTween.ScaleTo(InteractiveBuildingPanel, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "speed", 4.4, "easetype", "linear"));
                KgfTouch.GetComponent<Orbit_Box_Touch>().enabled = false;
                SliderPanOrbit.GetComponent<KgfSliderPan>().enabled = false;
                break;
            case "ArtemisBack":
                InteractiveBuildingPanel.SetActive(true);
                iTween.ScaleTo(InteractiveBuildingPanel, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "speed", 4.4, "easetype", "linear"));
                KgfTouch.GetComponent<Orbit_Box_Touch>().enabled = false;
                SliderPanOrbit.GetComponent<KgfSliderPan>().enabled = false;
                break;
            case "VestaFront":
                InteractiveBuildingPanel.SetActive(true);
                iTween.ScaleTo(InteractiveBuildingPanel, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "speed", 4.4, "easetype", "linear"));
                KgfTouch.GetComponent<Orbit_Box_Touch>().enabled = false;
                SliderPanOrbit.GetComponent<KgfSliderPan>().enabled = false;
                break;
            case "VestaBack":
                InteractiveBuildingPanel.SetActive(true);
                iTween.ScaleTo(InteractiveBuildingPanel, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "speed", 4.4, "easetype", "linear"));
                KgfTouch.GetComponent<Orbit_Box_Touch>().enabled = false;
                SliderPanOrbit.GetComponent<KgfSliderPan>().enabled = false;
                break;
            case "SeleneFront":
                InteractiveBuildingPanel.SetActive(true);
                iTween.ScaleTo(InteractiveBuildingPanel, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "speed", 4.4, "easetype", "linear"));
                KgfTouch.GetComponent<Orbit_Box_Touch>().enabled = false;
                SliderPanOrbit.GetComponent<KgfSliderPan>().enabled = false;
                break;
            case "SeleneBack":
                InteractiveBuildingPanel.SetActive(true);
                iTween.ScaleTo(InteractiveBuildingPanel, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "speed", 4.4, "easetype", "linear"));
                KgfTouch.GetComponent<Orbit_Box_Touch>().enabled = false;
                SliderPanOrbit.GetComponent<KgfSliderPan>().enabled = false;
                // The Selene pair is the last handled name; the switch has no default branch.
                break;
        }
    }

    /// <summary>
    /// Reverses OnMouseDown: scales the panel and turns both camera components back on, whether or
    /// not a matching building had opened it.
    /// </summary>
    public void OnClose()
    {
        // The target scale collapses only the x axis to 0 while y and z stay at 1, at the same
        // speed used to open.
        iTween.ScaleTo(InteractiveBuildingPanel, iTween.Hash("scale", new Vector3(0f, 1f, 1f), "speed", 4.4, "easetype", "linear"));
        // Re-enabling happens at once, without waiting for the closing tween.
        KgfTouch.GetComponent<Orbit_Box_Touch>().enabled = true;
        SliderPanOrbit.GetComponent<KgfSliderPan>().enabled = true;
    }


}
