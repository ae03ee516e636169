/*
 * Opens one of two layout panels, interiors or exteriors, after resetting its scroll position and
 * its selected indicator, and hides the home UI while the panel is shown; OnClose shows that UI
 * again and hides both panels. The hide and restore steps check the same scene count and static
 * HomeScene state, so OnClose only undoes what an open call did if those values are unchanged in
 * between.
 */
using UnityEngine;
using UnityEngine.UI;

using UnityEngine.SceneManagement;

public class LayoutMenu : MonoBehaviour
{
    public GameObject InteriorsPanel, ExteriorsPanel, InteriorCircle, ExteriorCircle;

    void Start ()
    {
    }

    void Update ()
    {
	}

    public void OpenInteriors()
    {
        // With only one scene loaded, the hide button is collapsed by zero scale rather than
        // deactivated, and the logo is hidden.
        if(SceneManager.sceneCount == 1)
        {
            GameObject.FindGameObjectWithTag("HideButton").transform.localScale = new Vector3(0, 0, 0);
            HomeScene.logoParent.SetActive(false);
        }
        if(HomeScene.isHomeUIOpen)
        {
            GameObject.FindGameObjectWithTag("SceneUI").transform.localScale = new Vector3(0, 0, 0);
        }
        // Passing true also finds a ScrollRect that is still inactive, since the panel is
        // activated only below; 0 scrolls to the left end.
        InteriorsPanel.GetComponentInChildren<ScrollRect>(true).horizontalNormalizedPosition = 0;
        // Clears each child's toggle, then turns on the first child's, so the selection starts at
        // the first item.
        foreach(Transform T in InteriorCircle.transform)
        {
            T.gameObject.GetComponentInChildren<Toggle>().isOn = false;
        }
        InteriorCircle.transform.GetChild(0).GetComponentInChildren<Toggle>().isOn = true;
       
        InteriorsPanel.SetActive(true);
        ExteriorsPanel.SetActive(false);
    }

    public void OpenExteriors()
    {
        if (SceneManager.sceneCount == 1)
        {
            GameObject.FindGameObjectWithTag("HideButton").transform.localScale = new Vector3(0, 0, 0);
            HomeScene.logoParent.SetActive(false);
        }
        if (HomeScene.isHomeUIOpen)
        {
            GameObject.FindGameObjectWithTag("SceneUI").transform.localScale = new Vector3(0, 0, 0);
        }
        ExteriorsPanel.GetComponentInChildren<ScrollRect>(true).horizontalNormalizedPosition = 0;
        foreach (Transform T in ExteriorCircle.transform)
        {
            T.gameObject.GetComponentInChildren<Toggle>().isOn = false;
        }
        ExteriorCircle.transform.GetChild(0).GetComponentInChildren<Toggle>().isOn = true;
        ExteriorsPanel.SetActive(true);
        InteriorsPanel.SetActive(false);
    }

    public void OnClose()
    {
        if (SceneManager.sceneCount == 1)
        {
            GameObject.FindGameObjectWithTag("HideButton").transform.localScale = new Vector3(1, 1, 1);
            HomeScene.logoParent.SetActive(true);
        }
        if (HomeScene.isHomeUIOpen)
        {
            GameObject.FindGameObjectWithTag("SceneUI").transform.localScale = new Vector3(1, 1, 1);
        }
        InteriorsPanel.SetActive(false);
        ExteriorsPanel.SetActive(false);
    }
}
