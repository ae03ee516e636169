/*
 * Forwards a button click to homeScenePotrait.ClickAutographFloorButton with this component's
 * index.
 */
using UnityEngine;
public class ClickAutographFloors : MonoBehaviour
{
    public HomeScenePotrait homeScenePotrait;
    public int index;

    public void OnClick()
    {
        homeScenePotrait.ClickAutographFloorButton(index);
    }
}
