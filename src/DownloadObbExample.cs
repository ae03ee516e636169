/*
 * Waits for the Android main expansion (OBB) file and then loads the next scene. OnGUI refreshes
 * the expansion path and, when storage is available, raises downloadStarted; Update consumes that
 * flag. If the main OBB path already resolves, Update loads the scene at once; otherwise it asks
 * GooglePlayDownloader to fetch the file and starts LoadOBB to poll for it.
 * loadAssetsFromOBBTriggered is shared by both branches, so the scene load or the fetch is started
 * only once.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class DownloadObbExample : MonoBehaviour
{
    private string expPath;
    private string mainPath = string.Empty;
    private bool downloadStarted;
    private bool loadAssetsFromOBBTriggered;
    private string nextScene = "PreScene";

    void Start()
    {
        expPath = GooglePlayDownloader.GetExpansionFilePath();
    }

    void OnGUI()
    {
        if (!GooglePlayDownloader.RunningOnAndroid())
        {
            GUI.Label(new Rect(10, 10, Screen.width - 10, 20), "Use GooglePlayDownloader only on Android device!");
            return;
        }

        expPath = GooglePlayDownloader.GetExpansionFilePath();

        // A null expansion path leaves downloadStarted unset, so Update takes no action.
        if (expPath == null)
        {
            GUI.Label(new Rect(10, 10, Screen.width - 10, 20), "External storage is not available!");
        }
        else
        {
            downloadStarted = true;
        }
    }

    void Update()
    {
        if (downloadStarted)
        {
           
            // Cleared here so that each signal from OnGUI is handled by one Update call.
            downloadStarted = false;
            mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
            if (mainPath != null)
            {
                // OnGUI keeps setting downloadStarted, so this flag stops the scene load from
                // being requested twice, and the fetch below from being asked for every frame.
                if (!loadAssetsFromOBBTriggered)
                {
                    TriggerLoadAssetsFromOBB();
                }
            }
            else if (mainPath == null && !loadAssetsFromOBBTriggered)
            {
                loadAssetsFromOBBTriggered = true;
                GooglePlayDownloader.FetchOBB();
                StartCoroutine(LoadOBB());
            }
        }
    }

    /// <summary>
    /// Checks again every 0.5 seconds and loads nextScene only once the main OBB path is no longer
    /// null.
    /// </summary>
    protected IEnumerator LoadOBB()
    { 
        do
        {
            yield return new WaitForSeconds(0.5f);
            mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
        } while (mainPath == null);
        SceneManager.LoadScene(nextScene);
    }

    private void TriggerLoadAssetsFromOBB()
    {
        loadAssetsFromOBBTriggered = true;
        Debug.Log("Found all assets............................................................................................................................");
        SceneManager.LoadScene(nextScene);        
    }
}
