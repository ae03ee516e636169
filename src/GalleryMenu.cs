/*
 * Hides home-scene UI while the gallery is open and brings it back on close, by scaling the tagged
 * objects to zero and back to one. OpenExteriors also rewinds the exterior scroller and resets its
 * page indicator to the first toggle.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class GalleryMenu : MonoBehaviour
{
    public GameObject ExteriorsPanel;
    public GameObject ExteriorCircle;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }


    public void OpenInteriors()
    {
        // A sceneCount of 1 means only one scene is loaded. FindGameObjectWithTag returns null
        // when no active object has the tag, and then reading transform throws.
        if (SceneManager.sceneCount == 1)
        {
            GameObject.FindGameObjectWithTag("HideButton").transform.localScale = new Vector3(0, 0, 0);
            HomeScene.logoParent.SetActive(false);
        }
        if (HomeScene.isHomeUIOpen)
            GameObject.FindGameObjectWithTag("SceneUI").transform.localScale = new Vector3(0, 0, 0);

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
            GameObject.FindGameObjectWithTag("SceneUI").transform.localScale = new Vector3(0, 0, 0);

        ExteriorsPanel.GetComponentInChildren<ScrollRect>().horizontalNormalizedPosition = 0;

        // Every toggle is cleared first, then the first child's toggle is set, so the indicator
        // matches the scroll position rewound to 0.
        foreach (Transform child in ExteriorCircle.transform)
        {
            child.gameObject.GetComponentInChildren<Toggle>().isOn = false;
        }
        ExteriorCircle.transform.GetChild(0).GetComponentInChildren<Toggle>().isOn = true;

    }

    public void OnClose()
    {
        if (SceneManager.sceneCount == 1)
        {
            GameObject.FindGameObjectWithTag("HideButton").transform.localScale = new Vector3(1, 1, 1);
            HomeScene.logoParent.SetActive(true);
        }
        if (HomeScene.isHomeUIOpen)
            GameObject.FindGameObjectWithTag("SceneUI").transform.localScale = new Vector3(1, 1, 1);
    }

}
