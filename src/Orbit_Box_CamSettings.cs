using UnityEngine;

/// <summary>
/// A camera preset: Apply puts its target, angles, zoom and zoom limits on itsOrbitBox.
/// </summary>
public class Orbit_Box_CamSettings : MonoBehaviour
{
    public Orbit_Box itsOrbitBox;
    /// <summary>
    /// Left empty, the Orbit_Box keeps its current target.
    /// </summary>
    public Transform itsTarget;
    public float itsRotationHorizontal;
    public float itsRotationVertical;
    public float itsZoom = 10f;
    public float itsZoomMinLimit = 1f;
    public float itsZoomMaxLimit = 100f;

    public void Apply()
    {
        if (itsTarget != null)
        {
            itsOrbitBox.itsTarget = itsTarget;
        }
        itsOrbitBox.SetRotationHorizontal(itsRotationHorizontal);
        itsOrbitBox.SetRotationVertical(itsRotationVertical);
        // The limits go first so the zoom is clamped to the new range.
        itsOrbitBox.itsZoomMaxLimit = itsZoomMaxLimit;
        itsOrbitBox.SetZoomMinLimit(itsZoomMinLimit);
        itsOrbitBox.SetZoom(itsZoom);
    }
}
