/*
 * Chooses which of three mode objects (hover, walk, virtual tour) is active from flags in
 * InteractiveFeatures, and finishes the hand-off from the loading scene. Update reads each mode
 * flag, applies it and resets it to false, so a mode requested elsewhere takes effect on the next
 * frame. When LoadingScene.isLoading turns false, Update unloads the loading scene and makes the
 * loaded scene active. BackToHome goes through the loading scene to reach Home.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class SceneStart : MonoBehaviour 
{
    public GameObject hoverMode;
    public GameObject walkMode;
    public GameObject virtualTourMode;

    [HideInInspector]
    public GameObject UIRoot;
    public GameObject SceneRoot;

	void Start () 
	{
        UIRoot = GameObject.FindGameObjectWithTag("UIRoot");
        // Hover mode is switched on first, so with no flag set it stays on and the other two keep
        // their scene state.
        hoverMode.SetActive(true);

        if (InteractiveFeatures.isHoverMode)
        {
            hoverMode.SetActive(true);
            walkMode.SetActive(false);
            virtualTourMode.SetActive(false);
        }

        else if (InteractiveFeatures.isWalkMode)
        {
            hoverMode.SetActive(false);
            walkMode.SetActive(true);
            virtualTourMode.SetActive(false);
        }

        else if (InteractiveFeatures.isVirtualTourMode)
        {
            hoverMode.SetActive(false);
            walkMode.SetActive(false);
            virtualTourMode.SetActive(true);
        }
	}

	void Update () 
	{
        // Set on every frame, so the screen does not dim or sleep.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        if (!LoadingScene.isLoading)
        {
            // Setting the flag back to true makes this block run once per finished load.
            LoadingScene.isLoading = true;
            SceneManager.UnloadScene("LoadingScene");
            SceneManager.SetActiveScene(SceneManager.GetSceneByName(LoadingScene.sceneName));
            hoverMode.SetActive(true);
        }

        // Flags are checked in order (hover, walk, virtual tour), and only the first one set is
        // applied and cleared this frame.
        if (InteractiveFeatures.isHoverMode == true)
        {
            hoverMode.SetActive(true);
            walkMode.SetActive(false);
            virtualTourMode.SetActive(false);
            InteractiveFeatures.isHoverMode = false;
        }

        else if (InteractiveFeatures.isWalkMode == true)
        {
            hoverMode.SetActive(false);
            walkMode.SetActive(true);
            virtualTourMode.SetActive(false);
            InteractiveFeatures.isWalkMode = false;
        }

        else if (InteractiveFeatures.isVirtualTourMode == true)
        {
            hoverMode.SetActive(false);
            walkMode.SetActive(false);
            virtualTourMode.SetActive(true);
            InteractiveFeatures.isVirtualTourMode = false;
        }
	}

    public void BackToHome() 
    {
        // With the name set to Home, LoadingScene takes its single-scene branch, which replaces
        // every open scene.
        SwitchScene.currName = "Home";
        SceneManager.LoadScene("LoadingScene");
    }
}
