/*
 * Starts video playback for a given id: it may hide the Root-tagged object, stores the id in
 * PlayVideo, and swaps both canvases for YoutubePanel.
 */
using UnityEngine;
public class AdvertorialPlay : MonoBehaviour
{
    public GameObject CanvasAndorid;
    public GameObject canvas2;
    public GameObject YoutubePanel;
    public void OnClick(string VideoId)
    {

        // Only when SwitchScene.currName exactly matches one of these scene names is the
        // Root-tagged object shrunk to zero; any other name leaves it as it is.
        if (SwitchScene.currName == "Gemini_CRM" || SwitchScene.currName == "Exterior" || SwitchScene.currName == "1BHK_1B_A" || SwitchScene.currName == "1BHK_1B_B" || SwitchScene.currName == "1BHK_1B_C" || SwitchScene.currName == "1BHK_1B_A'" ||
                    SwitchScene.currName == "2BHK_2B_A" || SwitchScene.currName == "2BHK_2B_B" || SwitchScene.currName == "3BHK_3B_A" || SwitchScene.currName == "3BHK_3B_B" || SwitchScene.currName == "Studio_ST_A" ||
                    SwitchScene.currName == "Studio_ST_B" || SwitchScene.currName == "1BHK_1B_A_Invert" || SwitchScene.currName == "1BHK_1B_B_Invert" || SwitchScene.currName == "1BHK_1B_C_Invert" || SwitchScene.currName == "1BHK_1B_A'_Invert" ||
                     SwitchScene.currName =="2BHK_2B_A_Invert" || SwitchScene.currName == "2BHK_2B_B_Invert" || SwitchScene.currName == "3BHK_3B_A_Invert" || SwitchScene.currName == "3BHK_3B_B_Invert" || SwitchScene.currName == "Studio_ST_A_Invert" ||
                       SwitchScene.currName == "Studio_ST_B_Invert" || SwitchScene.currName=="1BHK_1B_A_Invert_Flip" || SwitchScene.currName == "1BHK_1B_A_Flip")
        {
            GameObject.FindGameObjectWithTag("Root").transform.localScale = new Vector3(0f, 0f, 0f);
        }
        // The id is placed in the static PlayVideo.videoID before YoutubePanel is activated.
        PlayVideo.videoID = VideoId;
        // Both canvases are deactivated, not scaled, and nothing here turns them back on.
        CanvasAndorid.SetActive(false);
        canvas2.SetActive(false);
        YoutubePanel.SetActive(true);
    }
}
