using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads other scenes by way of "LoadingSceneHome" and records the target name in a static field so
/// it outlives the load.
/// </summary>
public class EVBERELSceneSwitch : MonoBehaviour
{
    public static string currentSceneName;
    public GameObject root;

    public void GoToScene(string SceneName)
    {
        // Unload the scene named by the old value before overwriting it below, or the previous
        // scene could no longer be found by name.
        if(SceneManager.GetSceneByName(currentSceneName).isLoaded)
        {
            SceneManager.UnloadScene(currentSceneName);
        }
        // Scale is zeroed before deactivation; the tag lookup throws if no active object carries
        // "UIRoot".
        GameObject.FindGameObjectWithTag("UIRoot").transform.localScale = new Vector3(0, 0, 0);
        GameObject.FindGameObjectWithTag("UIRoot").SetActive(false);
        Resources.UnloadUnusedAssets();
        root.SetActive(false);
        currentSceneName = SceneName;
        SceneManager.LoadScene("LoadingSceneHome");
    }

    public void GoToVR()
    {
        SceneManager.LoadScene("VRTutorial");
    }
}
