using System;
using UnityEngine;

/// <summary>
/// Orbit camera. Keeps a horizontal and a vertical angle, a zoom distance and a panning offset,
/// and every LateUpdate places its object around itsTarget from them:
/// rotation = Euler(vertical, horizontal, 0), position = target + itsPanningOffset + rotation * (0, 0, -zoom).
/// The Set* methods always apply; itsEnable on an axis only blocks input (Orbit_Box_Touch).
/// </summary>
public class Orbit_Box : MonoBehaviour
{
    [Serializable]
    public class ControlTouch
    {
        /// <summary>
        /// Degrees (rotation) or world units (panning) per pixel of finger movement.
        /// </summary>
        public float itsSensitivity = 0.2f;
    }

    [Serializable]
    public class Axis
    {
        public bool itsEnable = true;
        public ControlTouch itsControlTouch = new ControlTouch();
    }

    [Serializable]
    public class Rotation
    {
        public Axis itsHorizontal = new Axis();
        public Axis itsVertical = new Axis();
    }

    [Serializable]
    public class Panning
    {
        public Axis itsLeftRight = new Axis();
        public Axis itsForwardBackward = new Axis();
    }

    public Transform itsTarget;
    public Rotation itsRotation = new Rotation();
    public Panning itsPanning = new Panning();
    /// <summary>
    /// World-space offset added to the target position.
    /// </summary>
    public Vector3 itsPanningOffset = Vector3.zero;
    public float itsZoomStartValue = 10f;
    public float itsZoomMinLimit = 1f;
    public float itsZoomMaxLimit = 100f;

    // Input may tilt the camera up to straight down or straight up, never over the top.
    private const float itsVerticalInputLimit = 90f;

    private float itsHorizontalAngle;
    private float itsVerticalAngle;
    private float itsZoom;

    /// <summary>
    /// The angles start from the object's placement in the scene, the zoom from itsZoomStartValue.
    /// </summary>
    void Awake()
    {
        Vector3 anEuler = transform.eulerAngles;
        itsHorizontalAngle = anEuler.y;
        itsVerticalAngle = anEuler.x > 180f ? anEuler.x - 360f : anEuler.x;
        itsZoom = Mathf.Clamp(itsZoomStartValue, itsZoomMinLimit, itsZoomMaxLimit);
    }

    void LateUpdate()
    {
        if (itsTarget == null)
        {
            return;
        }
        Quaternion aRotation = Quaternion.Euler(itsVerticalAngle, itsHorizontalAngle, 0f);
        transform.rotation = aRotation;
        transform.position = itsTarget.position + itsPanningOffset + aRotation * new Vector3(0f, 0f, -itsZoom);
    }

    public void SetRotationHorizontal(float theAngle)
    {
        itsHorizontalAngle = theAngle;
    }

    public void SetRotationVertical(float theAngle)
    {
        itsVerticalAngle = theAngle;
    }

    /// <summary>
    /// Sets the zoom distance, clamped to the min and max limits.
    /// </summary>
    public void SetZoom(float theZoom)
    {
        itsZoom = Mathf.Clamp(theZoom, itsZoomMinLimit, itsZoomMaxLimit);
    }

    public float GetZoomStartValue()
    {
        return itsZoomStartValue;
    }

    /// <summary>
    /// Sets the nearest zoom distance; a current zoom below it is pulled out to it.
    /// </summary>
    public void SetZoomMinLimit(float theLimit)
    {
        itsZoomMinLimit = theLimit;
        SetZoom(itsZoom);
    }

    /// <summary>
    /// Input turning: pixel deltas scaled by each axis's sensitivity; a disabled axis does not turn.
    /// </summary>
    internal void TurnBy(float theDeltaX, float theDeltaY)
    {
        if (itsRotation.itsHorizontal.itsEnable)
        {
            itsHorizontalAngle += theDeltaX * itsRotation.itsHorizontal.itsControlTouch.itsSensitivity;
        }
        if (itsRotation.itsVertical.itsEnable)
        {
            itsVerticalAngle = Mathf.Clamp(itsVerticalAngle - theDeltaY * itsRotation.itsVertical.itsControlTouch.itsSensitivity,
                -itsVerticalInputLimit, itsVerticalInputLimit);
        }
    }

    /// <summary>
    /// Input zoom: multiplies the distance by theFactor, within the limits.
    /// </summary>
    internal void ZoomBy(float theFactor)
    {
        SetZoom(itsZoom * theFactor);
    }

    /// <summary>
    /// Input panning on the ground plane, relative to the horizontal view direction, so the scene
    /// follows the fingers; pixel deltas scaled by each panning axis's sensitivity.
    /// </summary>
    internal void PanBy(float theDeltaX, float theDeltaY)
    {
        Quaternion aHeading = Quaternion.Euler(0f, itsHorizontalAngle, 0f);
        if (itsPanning.itsLeftRight.itsEnable)
        {
            itsPanningOffset -= aHeading * Vector3.right * (theDeltaX * itsPanning.itsLeftRight.itsControlTouch.itsSensitivity);
        }
        if (itsPanning.itsForwardBackward.itsEnable)
        {
            itsPanningOffset -= aHeading * Vector3.forward * (theDeltaY * itsPanning.itsForwardBackward.itsControlTouch.itsSensitivity);
        }
    }
}
