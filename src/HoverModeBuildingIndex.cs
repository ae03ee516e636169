/*
 * A mouse click on this object's collider passes index to multi.IndividualView.
 */
using UnityEngine;

public class HoverModeBuildingIndex : MonoBehaviour
{
    public MultipleBuildings multi;
    public int index;
    public void OnMouseDown()
    {
        multi.IndividualView(index);
    }
}
