/*
 * Links walk mode and the virtual tour. Update watches WalkModeToVirtualMode.goToVirtualMode and
 * opens the matching render. GoToWalkMode rescales the HomeUI object to 1, closes the render, sets
 * goToWalkMode and simulates a click on the walk button.
 */
using UnityEngine;
using UnityEngine.UI;

public class VirtualTourToWalkMode : MonoBehaviour {

    public VirtualTourModeTouch virtualTourMode;
    [Header("UI Elements")]
    public Button walkModeButton;
    public static bool goToWalkMode;
    public static bool walkCanvasDisable = true;


    private void Update()
    {
        Debug.Log(walkCanvasDisable);
        if (WalkModeToVirtualMode.goToVirtualMode)
        {
            WalkModeToVirtualMode.goToVirtualMode = false;
            ClickHotspotVirtually();
        }
    }
    public void ClickHotspotVirtually()
    {
        // The walk index is shifted by one, so walk hotspot 0 opens Renders[1].
        VirtualTourModeTouch.Index = WalkModeToVirtualMode.index + 1;

        virtualTourMode.ClickHoverInstruction();

        virtualTourMode.GoToRender(VirtualTourModeTouch.Index);
    }

    public void GoToWalkMode()
    {
        GameObject.FindGameObjectWithTag("HomeUI").transform.localScale = new Vector3(1, 1, 1);
        virtualTourMode.VirtualTourBack();
        goToWalkMode = true;
        walkModeButton.onClick.Invoke();
    }
    public void WalkCanvas()
    {
        walkCanvasDisable = false;
    }
}
