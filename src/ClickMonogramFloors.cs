/*
 * Forwards a button click to homeScenePotrait.ClickMonogramFloorButton with this component's
 * index.
 */
using UnityEngine;
public class ClickMonogramFloors : MonoBehaviour
{
    public HomeScenePotrait homeScenePotrait;
    public int index;

    public void OnClick()
    {
        homeScenePotrait.ClickMonogramFloorButton(index);
    }    
}
