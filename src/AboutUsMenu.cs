/*
 * Button handlers that scale the Overview panel in or out with iTween while hiding or restoring
 * other UI found by tag and the static HomeScene.logoParent. OpenOverview and OpenAmenities set
 * the HideButton and SceneUI objects to zero scale, OnClose sets them back to 1, and each handler
 * tests the same two conditions first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AboutUsMenu : MonoBehaviour
{
    /// <summary>
    /// Panel animated by all three handlers; only OpenOverview grows it to full size.
    /// </summary>
    public GameObject Overview;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OpenOverview()
    {
        // With exactly one loaded scene a HideButton-tagged object must exist, because
        // FindGameObjectWithTag returns null and the transform access would then throw.
        if (SceneManager.sceneCount == 1)
        {
            GameObject.FindGameObjectWithTag("HideButton").transform.localScale = new Vector3(0f, 0f, 0f);
            HomeScene.logoParent.SetActive(false);
        }

        if(HomeScene.isHomeUIOpen)
        {
            GameObject.FindGameObjectWithTag("SceneUI").transform.localScale = new Vector3(0f, 0f, 0f);
        }

        iTween.ScaleTo(Overview, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "speed", 7.0, "easetype", "linear"));
    }

    public void OpenAmenities()
    {
        if (SceneManager.sceneCount == 1)
        {
            GameObject.FindGameObjectWithTag("HideButton").transform.localScale = new Vector3(0f, 0f, 0f);
            HomeScene.logoParent.SetActive(false);
        }

        if (HomeScene.isHomeUIOpen)
        {
            GameObject.FindGameObjectWithTag("SceneUI").transform.localScale = new Vector3(0f, 0f, 0f);
        }

        // Here Overview shrinks to zero, as in OnClose, but the home UI stays hidden.
        iTween.ScaleTo(Overview, iTween.Hash("scale", new Vector3(0, 0, 0), "speed", 7.0, "easetype", "linear"));
    }

    public void OnClose()
    {
        if (SceneManager.sceneCount == 1)
        {
            GameObject.FindGameObjectWithTag("HideButton").transform.localScale = new Vector3(1f, 1f, 1f);
            HomeScene.logoParent.SetActive(true);
        }

        if (HomeScene.isHomeUIOpen)
        {
            GameObject.FindGameObjectWithTag("SceneUI").transform.localScale = new Vector3(1f, 1f, 1f);
        }
        iTween.ScaleTo(Overview, iTween.Hash("scale", new Vector3(0, 0, 0), "speed", 7.0, "easetype", "linear"));
    }
}
