using UnityEngine;

/// <summary>
/// This script helps in playing video from UI button click.
/// </summary>
public class PlayVideo : MonoBehaviour
{
    /// <summary>
    /// Your scene would contain a 3D mesh that will serve as the player's display.
    /// Drag that object onto here.
    /// </summary>
    public GameObject videoParent;

    /// <summary>
    /// The id of the video to be played
    /// </summary>
    public static string videoID;

    /// <summary>
    /// The primary high-quality playback object that serves as a Video Player type
    /// </summary>
    public HighQualityPlayback highQualityPlayBack;
    
    public GameObject playButton;
    public GameObject mainCanvas;
    public GameObject canvas2;

    /// <summary>
    /// Each time the object is enabled the player is put back into its finished state.
    /// </summary>
    public void OnEnable()
    {
        Debug.Log("Reset");
        highQualityPlayBack.OnVideoFinished();
    }

    /// <summary>
    /// This method plays the video from its id
    /// </summary>
    public void PlayVideoFromButton()
    {
        mainCanvas.SetActive(false);
        canvas2.SetActive(false);
        playButton.SetActive(false);
        highQualityPlayBack.Awake();
        // With no id set the canvases and play button are still hidden but nothing plays.
        if (videoID != null)
        highQualityPlayBack.PlayYoutubeVideo(videoID);
    }


    /// <summary>
    /// This methods helps in hideing and deactivating the video player.
    /// </summary>
    public void OnBack()
    {
        // Only these listed scene names get the "Root" object scaled back to 1; any other scene
        // leaves it as it is.
        if (SwitchScene.currName == "Gemini_CRM" || SwitchScene.currName == "Exterior" || SwitchScene.currName == "1BHK_1B_A" || SwitchScene.currName == "1BHK_1B_B" || SwitchScene.currName == "1BHK_1B_C" || SwitchScene.currName == "1BHK_1B_A'" || SwitchScene.currName == "2BHK_2B_A" || SwitchScene.currName == "2BHK_2B_B" || SwitchScene.currName == "3BHK_3B_A" || SwitchScene.currName == "3BHK_3B_B" || SwitchScene.currName == "Studio_ST_A" || SwitchScene.currName == "Studio_ST_B" || SwitchScene.currName == "1BHK_1B_A_Invert" || SwitchScene.currName == "1BHK_1B_B_Invert" || SwitchScene.currName == "1BHK_1B_C_Invert" || SwitchScene.currName == "1BHK_1B_A'_Invert" || SwitchScene.currName == "2BHK_2B_A_Invert" || SwitchScene.currName == "2BHK_2B_B_Invert" || SwitchScene.currName == "3BHK_3B_A_Invert" || SwitchScene.currName == "3BHK_3B_B_Invert" || SwitchScene.currName == "Studio_ST_A_Invert" || SwitchScene.currName == "Studio_ST_B_Invert" || SwitchScene.currName == "1BHK_1B_A_Invert_Flip" || SwitchScene.currName == "1BHK_1B_A_Flip")
        {
            GameObject.FindGameObjectWithTag("Root").transform.localScale = new Vector3(1, 1, 1);
        }
        // Restores the canvases and play button that PlayVideoFromButton hid.
        videoParent.SetActive(false);
        mainCanvas.SetActive(true);
        canvas2.SetActive(true);
        playButton.SetActive(true);
    }
}
