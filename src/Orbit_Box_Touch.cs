using UnityEngine;

/// <summary>
/// Turns touch input into Orbit_Box moves while enabled: one finger turns, a two-finger pinch
/// zooms and a two-finger drag pans. With itsEmulateTouchWithMouse the left mouse button acts as
/// one finger.
/// </summary>
public class Orbit_Box_Touch : MonoBehaviour
{
    /// <summary>
    /// The camera to drive; when left empty, the Orbit_Box on this object.
    /// </summary>
    public Orbit_Box itsOrbitBox;
    public bool itsEmulateTouchWithMouse = false;

    private bool itsMouseDown;
    private Vector3 itsLastMousePosition;

    void Start()
    {
        if (itsOrbitBox == null)
        {
            itsOrbitBox = GetComponent<Orbit_Box>();
        }
    }

    void Update()
    {
        if (itsOrbitBox == null)
        {
            return;
        }

        if (Input.touchCount == 1)
        {
            Touch aTouch = Input.GetTouch(0);
            itsOrbitBox.TurnBy(aTouch.deltaPosition.x, aTouch.deltaPosition.y);
        }
        else if (Input.touchCount == 2)
        {
            Touch aTouch0 = Input.GetTouch(0);
            Touch aTouch1 = Input.GetTouch(1);
            // Pinch: the zoom distance scales with the ratio of the old to the new finger spread.
            float aSpread = Vector2.Distance(aTouch0.position, aTouch1.position);
            float aLastSpread = Vector2.Distance(aTouch0.position - aTouch0.deltaPosition, aTouch1.position - aTouch1.deltaPosition);
            if (aSpread > 0f && aLastSpread > 0f)
            {
                itsOrbitBox.ZoomBy(aLastSpread / aSpread);
            }
            // Drag: the mean movement of both fingers.
            itsOrbitBox.PanBy((aTouch0.deltaPosition.x + aTouch1.deltaPosition.x) * 0.5f,
                (aTouch0.deltaPosition.y + aTouch1.deltaPosition.y) * 0.5f);
        }

        // The mouse counts only without real touches; the first held frame just records the position.
        if (itsEmulateTouchWithMouse && Input.touchCount == 0 && Input.GetMouseButton(0))
        {
            Vector3 aMousePosition = Input.mousePosition;
            if (itsMouseDown)
            {
                itsOrbitBox.TurnBy(aMousePosition.x - itsLastMousePosition.x, aMousePosition.y - itsLastMousePosition.y);
            }
            itsLastMousePosition = aMousePosition;
            itsMouseDown = true;
        }
        else
        {
            itsMouseDown = false;
        }
    }
}
