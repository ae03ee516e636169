using UnityEngine;

/// <summary>
/// Holds the virtual-tour flag that Click3DHotspot raises when a hotspot is tapped.
/// </summary>
public class VirtualTourInstruction : MonoBehaviour
{
    public static bool tapOnHotspotbool;
}
