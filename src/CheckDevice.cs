using UnityEngine;

public class CheckDevice : MonoBehaviour
{
    public GameObject ipadContent;
    public GameObject iphoneContent;

    // Start is called before the first frame update
    void Start()
    {
        
    }
    /// <summary>
    /// Runs on every enable, so the choice is made again each time. Any model name without "iPad"
    /// gets the phone content.
    /// </summary>
    private void OnEnable() {
        if(SystemInfo.deviceModel.Contains("iPad")){
            ipadContent.SetActive(true);
            iphoneContent.SetActive(false);
        }
        else{
            ipadContent.SetActive(false);
            iphoneContent.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
