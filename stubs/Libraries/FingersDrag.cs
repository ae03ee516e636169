// Stand-in for the FingersDrag script of the Fingers touch-gesture asset: a draggable, zoomable
// image that can be put back where it started.
using UnityEngine;

/// <summary>
/// Remembers its local position and scale at Awake; Reset and ResetFromOutside restore them.
/// </summary>
public class FingersDrag : MonoBehaviour
{
    private Vector3 startLocalPosition;
    private Vector3 startLocalScale;
    private bool hasStart;

    private void Awake()
    {
        startLocalPosition = transform.localPosition;
        startLocalScale = transform.localScale;
        hasStart = true;
    }

    /// <summary>
    /// Puts the image back to its Awake position and scale. Before Awake it is still there.
    /// </summary>
    public void Reset()
    {
        if (!hasStart)
        {
            return;
        }
        transform.localPosition = startLocalPosition;
        transform.localScale = startLocalScale;
    }

    /// <summary>
    /// Same as Reset, for callers on other objects.
    /// </summary>
    public void ResetFromOutside()
    {
        Reset();
    }
}
