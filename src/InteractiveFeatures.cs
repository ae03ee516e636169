/*
 * Drives the interactive menu and the buttons around it. InteractiveMenu opens or closes the menu
 * according to InteractiveBool, hiding or restoring HomeUI by scale and fading InteractiveFadeImg,
 * and the fade coroutines flip InteractiveBool only when they finish. The mode buttons close the
 * info panel, set a static mode flag and close an open menu. The CRM buttons unload the current
 * scene, destroy tagged home objects, free assets, then rename the current scene and load
 * LoadingScene additively.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Networking;

#region Class InteractiveFeatures
public class InteractiveFeatures : MonoBehaviour
{
    //----------------------------------------------------------------------------------
    #region public variables
    //----------------------------------------------------------------------------------
    public GameObject InteractivePanel;
    public Image InteractiveFadeImg;
    public GameObject InteractiveParent;
    public GameObject VRPanel;
    public GameObject GyroBG;
    public GameObject interactiveButton;
    [HideInInspector]
    public int InteractiveBool;
    public static bool isWalkMode;
    public static bool isVirtualTourMode;
    public static string currentSceneName;
    public GameObject InfoPanel; // For Info Button
    public static bool fromExterior;  //Tracker for exterior scene
    public static bool fromInteriorScene;  //Tracker for interior scene
    public GameObject crmButton;
    #endregion
    //----------------------------------------------------------------------------------
    #region Unity Methods
    //----------------------------------------------------------------------------------
    void Start()
    {
        InteractiveBool = 0;
        currentSceneName = "Layout_Touch"; // Check name before release
    }

    void Update()
    {
        // Checked every frame, so the CRM button follows CRMUI.fromCRM. After OpenCRM clears the
        // flag, the button hides on the next frame.
        if (CRMUI.fromCRM)
        {
            crmButton.SetActive(true);
        }
        else
        {
            crmButton.SetActive(false);
        }
    }
    #endregion
    //----------------------------------------------------------------------------------
    #region Floor Plan
    //----------------------------------------------------------------------------------
    public void ShowLayout()
    {
        interactiveButton.SetActive(false);
        HomeScene.VirtualHotspot = false;
        InfoPanel.SetActive(true);
    }

    public void CloseLayout()
    {
        interactiveButton.SetActive(true);
        HomeScene.VirtualHotspot = true;
        InfoPanel.SetActive(false);
    }
    #endregion
    //----------------------------------------------------------------------------------
    #region Interactive 3D Methods
    //----------------------------------------------------------------------------------

    public static bool isHoverMode = false;
    /// <summary>
    /// InteractiveBool changes only when a fade has finished, so a second call during a fade takes
    /// the same branch again and starts another fade on the same image.
    /// </summary>
    public void InteractiveMenu()
    {
        //Opens interactive menu
        if (InteractiveBool == 0)
        {
            // HomeUI is hidden by a zero scale rather than deactivated, so its objects stay active
            // and their scripts keep running.
            GameObject.FindGameObjectWithTag("HomeUI").transform.localScale = new Vector3(0, 0, 0);
            HomeScene.VirtualHotspot = false;
            StartCoroutine(FadeOut(InteractiveFadeImg));
        }

        //Closes Interactive Menu
        else
        {
            GameObject.FindGameObjectWithTag("HomeUI").transform.localScale = new Vector3(1, 1, 1);
            HomeScene.VirtualHotspot = true;
            StartCoroutine(FadeIn(InteractiveFadeImg));
        }
    }

    private IEnumerator FadeOut(Image img)
    {
        // Fading Effect to show
        float FadeValue = 0;
        while (FadeValue < 1f)
        {
            // Rises by 2.5 per second, so the image reaches full opacity after 0.4 seconds, about
            // 24 frames at 60 fps.
            FadeValue += Time.deltaTime / 0.4f;
            img.SetTransparency(FadeValue);
            yield return null;
            // These run after each frame's wait, so the button and menu switch one frame after the
            // fade starts and are set again on every later frame.
            interactiveButton.SetActive(false);
            InteractiveParent.SetActive(true);
        }
        yield return null;
        InteractiveBool = 1;
    }

    private IEnumerator FadeIn(Image img)
    {
        // Fading Effect to hide
        float FadeValue = 1f;
        while (FadeValue > 0f)
        {
            FadeValue -= Time.deltaTime / 0.4f;
            img.SetTransparency(FadeValue);
            yield return null;
            InteractiveParent.SetActive(false);
            interactiveButton.SetActive(true);
        }
        yield return null;
        InteractiveBool = 0;
    }

    private void OpenInteractiveMenu()
    {
        InteractiveBool = 1;
    }

    private void CloseInteractiveMenu()
    {
        InteractiveBool = 0;
    }

    // Below fuctions are switching between different modes inside interactive
    public void OrbitMode()
    {
        // CloseLayout runs first, so the info panel is shut and VirtualHotspot is set back to true
        // before any menu fade starts.
        CloseLayout();
        isHoverMode = true;
        // Only an open menu is closed. With InteractiveBool at 0, InteractiveMenu would open it
        // instead, which is why the check is needed.
        if (InteractiveBool == 1)
        {
            InteractiveMenu();
        }
    }

    public void WalkMode()
    {
        CloseLayout();
        isWalkMode = true;
        VirtualTourToWalkMode.walkCanvasDisable = true;
        if (InteractiveBool == 1)
        {
            InteractiveMenu();
        }
    }

    public void VirtualTourMode()
    {
        CloseLayout();
        isVirtualTourMode = true;
        if (InteractiveBool == 1)
        {
            InteractiveMenu();
        }
    }

    /// <summary>
    /// Unlike the other mode methods, it neither closes the layout nor sets a mode flag; it only
    /// closes an open menu.
    /// </summary>
    public void VRMode()
    {
        if (InteractiveBool == 1)
        {
            InteractiveMenu();
        }
    }

    private void CheckForActiveScene()
    {
        // Loads the current building scene additively if it is not loaded yet
        if (!SceneManager.GetSceneByName(currentSceneName).isLoaded)
        {
            SceneManager.LoadScene(currentSceneName, LoadSceneMode.Additive);
            // GyroBG is hidden only when a load is started. If the scene is already loaded,
            // nothing changes.
            GyroBG.SetActive(false);
        }
    }
    #endregion

    // CRM Button Fucntion
    public void OpenCRM()
    {
        // fromExterior and fromInteriorScene are static, so their values outlast this object and
        // the scene change that follows.
        CRMUI.fromCRM = false;
        fromExterior = true;
        fromInteriorScene = true;

        // Disable Home UI
        GameObject.FindGameObjectWithTag("HomeUI").transform.localScale = new Vector3(0, 0, 0);
        // UnLoad Current Scene
        if (SceneManager.GetSceneByName(SwitchScene.currName).isLoaded)
        {
            // The unload uses the old SwitchScene.currName, which is why the name is replaced only
            // near the end.
            SceneManager.UnloadScene(SwitchScene.currName);
        }
        // Unload Home UI
        if (GameObject.FindGameObjectWithTag("HideButton") != null)
        {
            // Destroy takes effect at the end of the frame, so these objects still exist until
            // then. Each tag is looked up a second time for the call.
            Destroy(GameObject.FindGameObjectWithTag("HideButton"));
        }

        if (GameObject.FindGameObjectWithTag("LogoParent") != null)
        {
            Destroy(GameObject.FindGameObjectWithTag("LogoParent"));
        }

        if (GameObject.FindGameObjectWithTag("HomeBG") != null)
        {
            Destroy(GameObject.FindGameObjectWithTag("HomeBG"));
        }

        // Clear Cache
        Caching.ClearCache();

        // Caching.ClearCache above empties the downloaded asset bundle cache, and this call then
        // asynchronously frees only assets that nothing references.
        Resources.UnloadUnusedAssets();


        // Load Loading Scene
        SwitchScene.currName = "Gemini_CRM";
        SceneManager.LoadScene("LoadingScene", LoadSceneMode.Additive);
    }

    public void OpenCRMFromExterior()
    {
        CRMUI.fromCRM = false;
        fromExterior = true;
        // Identical to OpenCRM apart from this flag, which is false here.
        fromInteriorScene = false;

        // Disable Home UI
        GameObject.FindGameObjectWithTag("HomeUI").transform.localScale = new Vector3(0, 0, 0);
        // UnLoad Current Scene
        if (SceneManager.GetSceneByName(SwitchScene.currName).isLoaded)
        {
            SceneManager.UnloadScene(SwitchScene.currName);
        }
        // Unload Home UI
        if (GameObject.FindGameObjectWithTag("HideButton") != null)
        {
            Destroy(GameObject.FindGameObjectWithTag("HideButton"));
        }

        if (GameObject.FindGameObjectWithTag("LogoParent") != null)
        {
            Destroy(GameObject.FindGameObjectWithTag("LogoParent"));
        }

        if (GameObject.FindGameObjectWithTag("HomeBG") != null)
        {
            Destroy(GameObject.FindGameObjectWithTag("HomeBG"));
        }

        // Clear Cache
        Caching.ClearCache();

        Resources.UnloadUnusedAssets();


        // Load Loading Scene
        SwitchScene.currName = "Gemini_CRM";
        SceneManager.LoadScene("LoadingScene", LoadSceneMode.Additive);
    }
}
#endregion
