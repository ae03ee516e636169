/*
 * On mouse down, activates every object in enable and then deactivates every object in disable, so
 * an object in both lists ends up inactive.
 */
using UnityEngine;

public class EnableDisable : MonoBehaviour
{
    public GameObject[] enable, disable;

   public void OnMouseDown()
    {
        foreach(GameObject go in enable)
        {
            go.SetActive(true);
        }

        foreach (GameObject go in disable)
        {
            go.SetActive(false);
        }
    }
}
