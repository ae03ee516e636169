/*
 * On a mouse click on this object's collider, sets static flags and passes its index to the
 * virtual-tour touch code.
 */
using UnityEngine;

public class Click3DHotspot : MonoBehaviour
{
	public int index;

	public void OnMouseDown()
	{
		VirtualTourInstruction.tapOnHotspotbool = true;
		WalkModeToVirtualMode.backButtonAndroidFromWalk = false;
		VirtualTourModeTouch.Index = index;
		VirtualTourModeTouch.isClicked = true;
	}
}
