/*
 * When this hotspot is clicked, copies its index, target object, rotation flag, touch position and
 * rotation into static fields of WalkModeNavMeshAgent and WalkModeToVirtualMode, sets
 * WalkInstruction.ClickOnCircle and raises startTweenNavigation.
 */
using UnityEngine;

public class SetNavMeshTarget : MonoBehaviour
{
    public int index;
    public Vector3 positiontouch;
    public Vector3 positionkeyboard;
    public Vector3 rotation;
    public bool isRotating;

    /// <summary>
    /// Unity calls this when the object's collider is clicked; later clicks overwrite the same
    /// static fields.
    /// </summary>
    public void OnMouseDown()
    {
        WalkInstruction.ClickOnCircle = true;
        Debug.Log("Clicked Hotspot");
        WalkModeNavMeshAgent.target = gameObject;
        WalkModeToVirtualMode.index = index;
        WalkModeNavMeshAgent.startTweenNavigation = true;
        WalkModeNavMeshAgent.isRotating = isRotating;
        WalkModeNavMeshAgent.hotspotPosition = positiontouch;
        WalkModeNavMeshAgent.hotspotRotation = rotation;
    }
}
