/*
 * Drives a home menu that switches between walkthrough scenes and manages VR settings kept in
 * PlayerPrefs. Each scene button records its target in the static currName and unloads the scene
 * named by the previous value if it is loaded. It then destroys tagged home-screen objects and
 * loads LoadingScene. The Open_ methods go through PreLoadSequence and replace every loaded scene,
 * while the layout, studio, exterior and CRM methods clear caches and load LoadingScene
 * additively. Start pushes the saved walk speeds, volume and device mode into the sliders and
 * highlight images. The settings methods write slider values back and play a confirmation text
 * that flies up and is reset by a coroutine.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

public class SwitchScene : MonoBehaviour
{
	/// <summary>
	/// These defaults serve two places: Start stores them when no saved key exists, and
	/// LoadVRDefaultSettings uses them to reset both sliders and prefs. Walk speeds are 0.08 and
	/// volume is 0.5.
	/// </summary>
	private float defaultLayoutWalkSpeedValueVR = 0.08f;
	private float defaultExteriorWalkSpeedValueVR = 0.08f;
	private float defaultVolumeValueVR = 0.5f;

	/// <summary>
	/// Static, so the value outlives the scene loads this class starts. It holds the most recently
	/// requested scene name. The next request reads it to find which scene to unload, and OpenCRM
	/// compares it to skip reloading.
	/// </summary>
	public static string currName;
    [Header("VR Instruction Elements")]
    public GameObject vrInstructionPage;
    public GameObject menuButton;
    public GameObject homeUI;
    public GameObject vrSettingsPage;
    public HomeScene homeScene;
    [Header("VR Settings Sliders")]
    public Slider layoutWalkSliderVR;
    public Slider exteriorWalkSliderVR;
    public Slider volumeSliderVR;
    [Header("VR Settings Modes Background Highlights")]
    public GameObject[] modeImageHighlight;
    [Header("Fly Text")]
    public GameObject flyTextSave;
    public GameObject flyTextDefault;
    public static float layoutWalkSpeedValueVR;
    public static float exteriorWalkSpeedValueVR;
    public static float volumeValueVR;
    /// <summary>
    /// Resting local positions of the two fly texts. Saving or resetting raises y by 275, and the
    /// matching coroutine lowers it again by the same amount.
    /// </summary>
    Vector3 flySavePosition;
    Vector3 flyDefaultPosition;
    public GameObject homeButton;
    public GameObject homeButton1;
    public GameObject menuIcon;
    
	void Start(){
		
        // Captured before any animation runs, so the coroutines return the texts to the spot they
        // had in the scene.
        flySavePosition = flyTextSave.transform.localPosition;
        flyDefaultPosition = flyTextDefault.transform.localPosition;

        // For each setting, a saved value is copied into its slider. A missing key is filled with
        // the default, and the slider keeps the value it already had in the scene.
        if (PlayerPrefs.HasKey ("layoutWalkSpeedValueVR")) {
            layoutWalkSliderVR.value = PlayerPrefs.GetFloat ("layoutWalkSpeedValueVR");
		} else {
            PlayerPrefs.SetFloat("layoutWalkSpeedValueVR", defaultLayoutWalkSpeedValueVR);
        }
		if (PlayerPrefs.HasKey ("exteriorWalkSpeedValueVR")) {
            exteriorWalkSliderVR.value = PlayerPrefs.GetFloat ("exteriorWalkSpeedValueVR");
		} else {
            PlayerPrefs.SetFloat("exteriorWalkSpeedValueVR", defaultExteriorWalkSpeedValueVR);
        }
		if (PlayerPrefs.HasKey ("volumeValueVR")) {
            volumeSliderVR.value = PlayerPrefs.GetFloat ("volumeValueVR");
		} else {
            PlayerPrefs.SetFloat("volumeValueVR", defaultVolumeValueVR);
        }
        // VRFOV and FOVIndex are only seeded here. The pair 55 and 0 matches what
        // ChooseVRDevice(0) writes.
        if (!PlayerPrefs.HasKey("VRFOV"))
        {
            PlayerPrefs.SetFloat("VRFOV", 55);
        }
        if (!PlayerPrefs.HasKey("FOVIndex"))
        {
            PlayerPrefs.SetInt("FOVIndex", 0);
        }
        // All mode highlights shrink to zero, then the one at the stored FOVIndex grows to full
        // size. The result is that only the selected mode stays visible.
        for (int i = 0; i < modeImageHighlight.Length; ++i)
            iTween.ScaleTo(modeImageHighlight[i], iTween.Hash("scale", new Vector3(0, 0, 0), "speed", 7, "easeType", "easeInOutExpo"));
        iTween.ScaleTo(modeImageHighlight[PlayerPrefs.GetInt("FOVIndex")], iTween.Hash("scale", new Vector3(1, 1, 1), "speed", 7, "easeType", "easeInOutExpo"));
    }

    /// <summary>
    /// Each Open_ method passes one fixed name to PreLoadSequence. For example, Open_3BHK_3102 ends
    /// with currName set to "3BHK_3102" and LoadingScene replacing all scenes.
    /// </summary>
    public void Open_2BHK_2004()
    {
        PreLoadSequence("2BHK_2004");		
	}

	public void Open_2BHK_2005()
	{
        PreLoadSequence("2BHK_2005");    
	}

	public void Open_3BHK_2001()
	{
        PreLoadSequence("3BHK_2001");
	}

	public void Open_3BHK_2002()
	{
		PreLoadSequence("3BHK_2002");
	}

	public void Open_3BHK_2003()
	{
		PreLoadSequence("3BHK_2003");
	}

	public void Open_3BHK_3102()
	{
        PreLoadSequence("3BHK_3102");    
	}

	public void Open_3BHK_3103()
	{
        PreLoadSequence("3BHK_3103");    
	}

	public void Open_3BHK_3802()
	{
        PreLoadSequence("3BHK_3802");   
	}

	public void Open_4BHK_3101()
	{
        PreLoadSequence("4BHK_3101");  
	}

	public void Open_5BHK_4001()
	{
        PreLoadSequence("5BHK_4001");   
	}

    /// <summary>
    /// The order of steps matters. The old scene is unloaded while currName still names it; only
    /// then is currName overwritten. An object tagged UIRoot must exist, because
    /// FindGameObjectWithTag returns null when none is found and the transform access below would
    /// then fail.
    /// </summary>
    void PreLoadSequence(string sceneName)
    {
        if (SceneManager.GetSceneByName(currName).isLoaded == true)
        {
            SceneManager.UnloadScene(currName);
        }
        // Each tag is looked up twice, once to test and once to destroy. Only the first object
        // found with that tag is destroyed per call.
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
      
        GameObject.FindGameObjectWithTag("UIRoot").transform.localScale = new Vector3(0, 0, 0);
        currName = sceneName;
        // Single mode replaces every loaded scene, including this one. This differs from the
        // additive loads used by the other open methods.
        SceneManager.LoadScene("LoadingScene");
    }

    /// <summary>
    /// The studio and layout methods all follow the same steps. They recolor both home buttons, set
    /// CRMUI.floorNumber and hide HomeUI by scaling it to zero. They then unload the previous
    /// scene, destroy the tagged home objects, clear caches, record the new name and add
    /// LoadingScene.
    /// </summary>
    public void Open_Studio_ST_A()
    {
        homeButton.transform.GetChild(0).GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        homeButton1.transform.GetChild(0).GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        // "Floor4" is used here and for the 1BHK and 2BHK layouts; the two 3BHK_3B methods set
        // "Floor28" instead.
        CRMUI.floorNumber = "Floor4";
        GameObject.FindGameObjectWithTag("HomeUI").transform.localScale = new Vector3(0, 0, 0);
        if (SceneManager.GetSceneByName(currName).isLoaded == true)
        {
            SceneManager.UnloadScene(currName);
        }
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
        // Caching.ClearCache empties the asset bundle cache. Resources.UnloadUnusedAssets starts
        // freeing assets that nothing references any more, which follows the unload request for
        // the previous scene. Both run before the new load begins.
        Caching.ClearCache();
        Resources.UnloadUnusedAssets();
        currName = "Studio_ST_A";
        // Additive mode keeps the current scene loaded. That is why HomeUI is hidden by scaling it
        // to zero rather than being replaced.
        SceneManager.LoadScene("LoadingScene", LoadSceneMode.Additive);
    }

    public void Open_Studio_ST_B()
    {
        homeButton.transform.GetChild(0).GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        homeButton1.transform.GetChild(0).GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        CRMUI.floorNumber = "Floor4";
        GameObject.FindGameObjectWithTag("HomeUI").transform.localScale = new Vector3(0, 0, 0);
        if (SceneManager.GetSceneByName(currName).isLoaded == true)
        {
            SceneManager.UnloadScene(currName);
        }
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
        Caching.ClearCache();
        Resources.UnloadUnusedAssets();
        currName = "Studio_ST_B";
        SceneManager.LoadScene("LoadingScene", LoadSceneMode.Additive);
    }

    public void OpenLayout_1BHK_1B_C()
    {
        homeButton.transform.GetChild(0).GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        homeButton1.transform.GetChild(0).GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        CRMUI.floorNumber = "Floor4";
        GameObject.FindGameObjectWithTag("HomeUI").transform.localScale = new Vector3(0, 0, 0);
        if (SceneManager.GetSceneByName(currName).isLoaded == true)
        {
            SceneManager.UnloadScene(currName);
        }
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
        Caching.ClearCache();
        Resources.UnloadUnusedAssets();
        currName = "1BHK_1B_C";
        SceneManager.LoadScene("LoadingScene", LoadSceneMode.Additive);
    }

    public void OpenLayout_1BHK_1B_A()
    {
        homeButton.transform.GetChild(0).GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        homeButton1.transform.GetChild(0).GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        CRMUI.floorNumber = "Floor4";
        GameObject.FindGameObjectWithTag("HomeUI").transform.localScale = new Vector3(0, 0, 0);
        if (SceneManager.GetSceneByName(currName).isLoaded == true)
        {
            SceneManager.UnloadScene(currName);
        }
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
        Caching.ClearCache();
        Resources.UnloadUnusedAssets();
        currName = "1BHK_1B_A";
        SceneManager.LoadScene("LoadingScene", LoadSceneMode.Additive);
    }

    public void OpenLayout_1BHK_1B_B()
    {
        homeButton.transform.GetChild(0).GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        homeButton1.transform.GetChild(0).GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        CRMUI.floorNumber = "Floor4";
        GameObject.FindGameObjectWithTag("HomeUI").transform.localScale = new Vector3(0, 0, 0);
        if (SceneManager.GetSceneByName(currName).isLoaded == true)
        {
            SceneManager.UnloadScene(currName);
        }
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
        Caching.ClearCache();
        Resources.UnloadUnusedAssets();
        currName = "1BHK_1B_B";
        SceneManager.LoadScene("LoadingScene", LoadSceneMode.Additive);
    }

    public void OpenLayout_1BHK_1B_A1()
    {
        homeButton.transform.GetChild(0).GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        homeButton1.transform.GetChild(0).GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        CRMUI.floorNumber = "Floor4";
        GameObject.FindGameObjectWithTag("HomeUI").transform.localScale = new Vector3(0, 0, 0);
        if (SceneManager.GetSceneByName(currName).isLoaded == true)
        {
            SceneManager.UnloadScene(currName);
        }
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
        Caching.ClearCache();
        Resources.UnloadUnusedAssets();
        // The recorded name ends with an apostrophe, unlike the method name. Every later lookup by
        // currName uses that exact string, including the unload check on the next request.
        currName = "1BHK_1B_A'";
        SceneManager.LoadScene("LoadingScene", LoadSceneMode.Additive);
    }

    public void OpenLayout_2BHK_2B_A()
    {
        homeButton.transform.GetChild(0).GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        homeButton1.transform.GetChild(0).GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        CRMUI.floorNumber = "Floor4";
        GameObject.FindGameObjectWithTag("HomeUI").transform.localScale = new Vector3(0, 0, 0);
        if (SceneManager.GetSceneByName(currName).isLoaded == true)
        {
            SceneManager.UnloadScene(currName);
        }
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
        Caching.ClearCache();
        Resources.UnloadUnusedAssets();
        currName = "2BHK_2B_A";
        SceneManager.LoadScene("LoadingScene", LoadSceneMode.Additive);
    }

    public void OpenLayout_2BHK_2B_B()
    {
        homeButton.transform.GetChild(0).GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        homeButton1.transform.GetChild(0).GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        CRMUI.floorNumber = "Floor4";
        GameObject.FindGameObjectWithTag("HomeUI").transform.localScale = new Vector3(0, 0, 0);
        if (SceneManager.GetSceneByName(currName).isLoaded == true)
        {
            SceneManager.UnloadScene(currName);
        }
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
        Caching.ClearCache();
        Resources.UnloadUnusedAssets();
        currName = "2BHK_2B_B";
        SceneManager.LoadScene("LoadingScene", LoadSceneMode.Additive);
    }

    public void OpenLayout_3BHK_3B_A()
    {
        homeButton.transform.GetChild(0).GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        homeButton1.transform.GetChild(0).GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        // Both 3BHK_3B layouts record "Floor28" instead of the "Floor4" used by the smaller
        // layouts.
        CRMUI.floorNumber = "Floor28";
        GameObject.FindGameObjectWithTag("HomeUI").transform.localScale = new Vector3(0, 0, 0);
        if (SceneManager.GetSceneByName(currName).isLoaded == true)
        {
            SceneManager.UnloadScene(currName);
        }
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
        Caching.ClearCache();
        Resources.UnloadUnusedAssets();
        currName = "3BHK_3B_A";
        SceneManager.LoadScene("LoadingScene", LoadSceneMode.Additive);
    }

    public void OpenLayout_3BHK_3B_B()
    {
        homeButton.transform.GetChild(0).GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        homeButton1.transform.GetChild(0).GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        CRMUI.floorNumber = "Floor28";
        GameObject.FindGameObjectWithTag("HomeUI").transform.localScale = new Vector3(0, 0, 0);
        if (SceneManager.GetSceneByName(currName).isLoaded == true)
        {
            SceneManager.UnloadScene(currName);
        }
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
        Caching.ClearCache();
        Resources.UnloadUnusedAssets();
        currName = "3BHK_3B_B";
        SceneManager.LoadScene("LoadingScene", LoadSceneMode.Additive);
    }

    /// <summary>
    /// Unlike the layout methods, this one also recolors the Image on menuIcon itself rather than
    /// on a child. It leaves CRMUI.floorNumber unchanged.
    /// </summary>
    public void OpenExterior()
    {
        menuIcon.transform.GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        homeButton.transform.GetChild(0).GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        homeButton1.transform.GetChild(0).GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        GameObject.FindGameObjectWithTag("HomeUI").transform.localScale = new Vector3(0, 0, 0);
        if (SceneManager.GetSceneByName(currName).isLoaded == true)
        {
            SceneManager.UnloadScene(currName);
        }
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
        Caching.ClearCache();
        Resources.UnloadUnusedAssets();
        currName = "Exterior";
        SceneManager.LoadScene("LoadingScene", LoadSceneMode.Additive);
    }

    public void OpenCRM()
    {
        menuIcon.transform.GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        homeButton.transform.GetChild(0).GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        homeButton1.transform.GetChild(0).GetComponent<Image>().color = new Color(0.0274f, 0.3803f, 0.6392f, 1f);
        // If currName is already "Gemini_CRM", only the recoloring above runs. Nothing is unloaded
        // or reloaded, so repeated taps keep the CRM scene as it is.
        if (currName != "Gemini_CRM")
        {
            GameObject.FindGameObjectWithTag("HomeUI").transform.localScale = new Vector3(0, 0, 0);
            if (SceneManager.GetSceneByName(currName).isLoaded == true)
            {
                SceneManager.UnloadScene(currName);
            }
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
            Caching.ClearCache();
            Resources.UnloadUnusedAssets();
            currName = "Gemini_CRM";
            SceneManager.LoadScene("LoadingScene",LoadSceneMode.Additive);
        }
    }

    public void OpenVRSceneSelection()
    {       
        // Mode selection is marked as not made before the instruction page opens, so HomeScene
        // shows it again at its next start.
        HomeScene.ModeSelectionEnabled = false;
        // Reveals the instruction page by scaling it from its current size to full size at speed
        // 7. The menu button is turned off and homeUI is activated.
        iTween.ScaleTo(vrInstructionPage, iTween.Hash("Scale", new Vector3(1, 1, 1), "speed", 7, "easeType", "linear"));
        menuButton.SetActive(false);
        homeUI.SetActive(true);
    }

    /// <summary>
    /// The page is activated before the tween starts, so the scale animation runs on an active
    /// object.
    /// </summary>
    public void VRSettingsOpen()
    {
        vrSettingsPage.SetActive(true);
        iTween.ScaleTo(vrSettingsPage, iTween.Hash("scale", new Vector3(1, 1, 1), "speed", 7, "easetype", "linear"));
    }

    /// <summary>
    /// Only shrinks the page to zero scale; the page object stays active.
    /// </summary>
    public void VRSettingsClose()
    {
        iTween.ScaleTo(vrSettingsPage, iTween.Hash("scale", new Vector3(0, 0, 0), "speed", 7, "easetype", "linear"));
    }

    IEnumerator CloseVRSettingsPage()
    {
        yield return new WaitForSeconds(0.5f);
        vrSettingsPage.SetActive(false);
    }

    /// <summary>
    /// Single mode drops all loaded scenes, including any LoadingScene or layout added additively,
    /// and leaves only VRSelection.
    /// </summary>
    public void Done()
    {
        SceneManager.LoadScene("VRSelection",LoadSceneMode.Single);
    }

    /// <summary>
    /// Worked example: index 1 stores VRFOV 85 and FOVIndex 1. Index 0 and index 2 both store VRFOV
    /// 55 but differ in FOVIndex. Any other index leaves both prefs unchanged.
    /// </summary>
    public void ChooseVRDevice(int index)
    {
        if (index == 0)
        {
            PlayerPrefs.SetFloat("VRFOV", 55);
            PlayerPrefs.SetInt("FOVIndex",0);//55
        }
        else if (index == 1)
        {
            PlayerPrefs.SetFloat("VRFOV", 85);
            PlayerPrefs.SetInt("FOVIndex", 1);//85
        }
        else if (index == 2)
        {
            PlayerPrefs.SetFloat("VRFOV", 55);
            PlayerPrefs.SetInt("FOVIndex", 2);//55
        }
        // The highlight is redrawn from the stored FOVIndex, not from index. An index outside 0 to
        // 2 therefore shows the previously chosen mode again.
        for (int i = 0; i < modeImageHighlight.Length; ++i)
            iTween.ScaleTo(modeImageHighlight[i], iTween.Hash("scale", new Vector3(0, 0, 0), "speed", 7, "easeType", "easeInOutExpo"));
        iTween.ScaleTo(modeImageHighlight[PlayerPrefs.GetInt("FOVIndex")], iTween.Hash("scale", new Vector3(1, 1, 1), "speed", 7, "easeType", "easeInOutExpo"));
    }

    /// <summary>
    /// Slider values are written to prefs as soon as this is called. The save text then flies up as
    /// confirmation.
    /// </summary>
    public void SaveVRSettings()
    {
        PlayerPrefs.SetFloat("layoutWalkSpeedValueVR", layoutWalkSliderVR.value);
        PlayerPrefs.SetFloat("exteriorWalkSpeedValueVR", exteriorWalkSliderVR.value);
        PlayerPrefs.SetFloat("volumeValueVR", volumeSliderVR.value);

        flyTextSave.transform.localScale = new Vector3(1, 1, 1);
        // The target is raised 275 local units above the stored rest position. FlySaveTransform
        // later subtracts 275, so the net change is zero once it runs. A second press before then
        // adds another 275, and that press's own coroutine removes it.
        flySavePosition.y += 275;
        iTween.MoveTo(flyTextSave, iTween.Hash("position", flySavePosition, "isLocal", true, "time", 0.5, "easeType", "easeInOutExpo")); 
        StartCoroutine(FlySaveTransform());
    }

    /// <summary>
    /// Resets sliders and prefs to the same defaults Start uses for missing keys, then plays the
    /// default text's fly animation.
    /// </summary>
    public void LoadVRDefaultSettings()
    {
        layoutWalkSliderVR.value = defaultLayoutWalkSpeedValueVR;
        exteriorWalkSliderVR.value = defaultExteriorWalkSpeedValueVR;
        volumeSliderVR.value = defaultVolumeValueVR;
        PlayerPrefs.SetFloat("layoutWalkSpeedValueVR", defaultLayoutWalkSpeedValueVR);
        PlayerPrefs.SetFloat("exteriorWalkSpeedValueVR", defaultExteriorWalkSpeedValueVR);
        PlayerPrefs.SetFloat("volumeValueVR", defaultVolumeValueVR);

        flyTextDefault.transform.localScale = new Vector3(1, 1, 1);
        flyDefaultPosition.y += 275;
        iTween.MoveTo(flyTextDefault, iTween.Hash("position", flyDefaultPosition, "isLocal", true, "time", 0.5, "easeType", "easeInOutExpo"));
        StartCoroutine(FlyDefaultTransform());
    }

    /// <summary>
    /// Timeline: the upward move takes 0.5 s. After 1 s the text shrinks to zero over 0.2 s. About
    /// 0.5 s later it snaps back to the rest position, and its scale is set to zero explicitly so
    /// it stays hidden wherever the tween stopped.
    /// </summary>
    IEnumerator FlySaveTransform()
    {
        yield return new WaitForSeconds(1);
        iTween.ScaleTo(flyTextSave, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 0.2, "easeType", "easeInOutExpo"));
        yield return new WaitForSeconds(0.5f);
        flySavePosition.y -= 275;
        flyTextSave.transform.localPosition = flySavePosition;
        flyTextSave.transform.localScale = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// Follows the same timing as FlySaveTransform, but for the default text and
    /// flyDefaultPosition.
    /// </summary>
    IEnumerator FlyDefaultTransform()
    {
        yield return new WaitForSeconds(1);
        iTween.ScaleTo(flyTextDefault, iTween.Hash("scale", new Vector3(0, 0, 0), "time", 0.2, "easeType", "easeInOutExpo"));
        yield return new WaitForSeconds(0.5f);
        flyDefaultPosition.y -= 275;
        flyTextDefault.transform.localPosition = flyDefaultPosition;
        flyTextDefault.transform.localScale = new Vector3(0, 0, 0);
    }
}
