/*
 * OnClick passes this icon's index to WalkModeTouch and raises its clicked flag.
 */
using UnityEngine;

public class ClickWalkIcon : MonoBehaviour
{
	public int index;

	public void OnClick()
	{
		WalkModeTouch.Index = index;
		WalkModeTouch.isWalkIconClicked = true;
	}
}
