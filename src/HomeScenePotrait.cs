/*
 * Runs a portrait-first Unity UI for browsing three residential towers and related info. It
 * handles a first-run disclaimer, a slide-in menu of info panels, galleries, and a drill-down from
 * a tower panel to its floor list, BHK list, BHK image list and a single floor-plan image. Panels
 * slide with relative ITweenPanelMoveX offsets and are deactivated by coroutines once the 0.5 s
 * tween ends. Navigation depth lives in static bool flags plus current* panel and index fields.
 * GoBack unwinds these one level per call, and Update reads the same flags every frame to choose
 * screen orientation and swap landscape and portrait child layouts. Each drill-down handler uses
 * the index stored by the level above it, so handlers must run in drill-down order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


//For Autograph
[System.Serializable]
public class AutographAssets
{
    /// <summary>
    /// One entry per Autograph floor, picked by the index passed to ClickAutographFloorButton.
    /// ClickAutographImageButton reads interactableFloor to show or hide the nested children at
    /// GetChild(1).GetChild(0) and GetChild(0).GetChild(0).GetChild(0) of the opened image.
    /// </summary>
    [Header("Floor/s to Interact with")]
    public bool interactableFloor;
    public GameObject floorNum;
    public string _PermanentString = "";
    public string _VRModelURL;
    [Header("BHK Panel List")]
    public GameObject bhkNumerPanel;
    public string _PermanentString2 = "";

    /// <summary>
    /// Indexed by currentBHKImagePanelIndex. Each element's bhknum is the panel that
    /// ClickAutographBHKButton opens, and its numberOfImages list is indexed by currentImageIndex.
    /// </summary>
    [Header("BHK Panel Assets")]
    public AutographBHKDetails[] bhkNum;

    
}

//For Monogram
[System.Serializable]
public class MonoGramAssets
{
    /// <summary>
    /// Same layout as AutographAssets, but for Monogram floors. It is indexed by the value passed
    /// to ClickMonogramFloorButton, and ClickMonogramImageButton reads interactableFloor.
    /// </summary>
    [Header("Floor/s to Interact with")]
    public bool interactableFloor;
    public GameObject floorNum;
    public string _PermanentString = "";
    public string _VRModelURL;
    [Header("BHK Panel List")]
    public GameObject bhkNumerPanel;
    public string _PermanentString2 = "";

    /// <summary>
    /// Indexed by currentBHKImagePanelIndex, as used by ClickMonogramBHKButton and
    /// ClickMonogramImageButton.
    /// </summary>
    [Header("BHK Panel Assets")]
    public MonogramBHKDetails[] bhkNum;
}

//For Signature
[System.Serializable]
public class SignatureAssets
{

    public string _PermanentString = "";
    public string _VRModelURL;
    /// <summary>
    /// Signature has no floor or BHK levels. ClickFloorPlanIcon shows this panel, and
    /// ClickSignatureImageButton opens an image straight from it.
    /// </summary>
    [Header("BHK Number Panel List")]
    public GameObject floorPlanNumber;
    public string _PermanentString2 = "";

    /// <summary>
    /// Indexed by currentImageIndex alone. In each image, Update shows GetChild(0).GetChild(0) in
    /// landscape and GetChild(1) in portrait. GetChild(0) carries the FingersDrag that Update
    /// resets.
    /// </summary>
    [Header("BHK Panel Assets")]
    public GameObject[] numberOfImages;
}


/// <summary>
/// Every navigation method here works in pairs: an open method moves panels by fixed offsets and
/// records them in current* fields, and the matching back method moves them by the negated offsets
/// and clears the fields after the tween.
/// </summary>
public class HomeScenePotrait : MonoBehaviour
{
    [Header("UI Elements")]

    public GameObject root;
    /// <summary>
    /// MenuSlideOpen swaps the Image sprite on this button's first child between menuButtonImage
    /// and closeButtonImage.
    /// </summary>
    public GameObject menuButton;
    public Sprite menuButtonImage;
    public Sprite closeButtonImage;
    /// <summary>
    /// Hidden whenever a full-screen view with its own back control is open, and shown again when
    /// that view closes.
    /// </summary>
    public GameObject backButtton;
    public GameObject menuPanel;
    public GameObject modeSelection;
    public GameObject disclaimer;
    public GameObject homeInstructions;
    public GameObject vrPanel;
    public GameObject agreeCheckmark;
    public GameObject disagreeCheckmark;
    
    /// <summary>
    /// Shown only by VR, behind the VR panel.
    /// </summary>
    public GameObject fakeBG;
    /// <summary>
    /// Shown when Escape is pressed. It is drawn at half scale while a second scene is loaded and
    /// at full scale otherwise.
    /// </summary>
    public GameObject quitParent;
    public GameObject videoParent;
    /// <summary>
    /// ReturnHomeDelay invokes this Button's onClick listeners first.
    /// </summary>
    public GameObject buttonInvoke;
    /// <summary>
    /// Flipped only 0.4 s after a MenuSlideOpen call, by delayIn or delayOut.
    /// </summary>
    bool isMenuPanelOpen;

    /// <summary>
    /// Each field holds the panel open at one navigation level, so that GoBack and the delay
    /// coroutines can slide and hide it. The coroutines set them back to null once the panel is
    /// hidden.
    /// </summary>
    private GameObject currentInfoPanel;
    private GameObject currentLocationImage;
    private GameObject currentMainPanel;
    private GameObject currentMainPanelGallery;
    private GameObject currentFloorNumberPanel;
    private GameObject currentBHKPanel;
    private GameObject currentBHKImagePanel;
    private GameObject currentImage;
    private GameObject currentInteractPanel;

    private GameObject currentGalleryElement;
    /// <summary>
    /// These flags are static, so they keep their values across scene reloads. Start resets only
    /// the level flags, infoPanelGalleryBack, mainPanelGalleryBack, videoPanelBack and
    /// vrModeEnable. Update checks the level and gallery flags in a fixed order to pick the
    /// orientation.
    /// </summary>
    private static bool levelOneBack;
    private static bool levelTwoBack;
    private static bool levelThreeBack;
    private static bool levelFourBack;
    private static bool levelFiveBack;
    private static bool mainPanelGalleryBack;
    private static bool infoPanelGalleryBack;
    private static bool theResidencesGalleryBack;
    private static bool signatureGalleryBack;
    private static bool autographGalleryBack;
    private static bool monogramGalleryBack;
    private static bool amenitiesGalleryBack;
    private static bool publicAreasGalleryBack;
    private static bool constructionUpdatesGalleryBack;
    private static bool videoPanelBack;
    private static bool vrModeEnable;
    private static bool disclaimerBool;
    private static bool showDisclaimer;
    private static bool showTouchVR;

    /// <summary>
    /// These are set by the floor, BHK and image buttons and read by Update and the image buttons.
    /// The GoBackDelay coroutines set them to -1 when their lists close. Start does not touch them,
    /// so they begin at 0.
    /// </summary>
    private int currentFloorIndex;
    private int currentBHKPanelIndex;
    private int currentBHKImagePanelIndex;
    private int currentImageIndex;
    /// <summary>
    /// GoBackFromMainPanelGallery and ClickMainPanelGallery declare locals with this same name, so
    /// those methods do not write this field.
    /// </summary>
    private int currentPage;

    /// <summary>
    /// ClickFloorPlanIcon sets exactly one of these to true. They choose the tower whose image
    /// layout Update swaps, and GoBackDelay clears all three.
    /// </summary>
    private bool signatureActive;
    private bool monogramActive;
    private bool autographActive;

    /// <summary>
    /// Set when a tower section opens. They pick which header gallery syncs with the full-screen
    /// gallery in ClickMainPanelGallery and GoBackFromMainPanelGallery.
    /// </summary>
    private bool signatureMainActive;
    private bool monogramMainActive;
    private bool autographMainActive;

    private bool isInteractiveTrue;
    private bool isLocationImageOpen;

    private bool androidBackButton;

    /// <summary>
    /// Passed to Handheld.PlayFullScreenMovie by PlayVideo.
    /// </summary>
    public string videoURL;
    /// <summary>
    /// Latches the quit dialog. Input.GetKey reports Escape on every frame the key is held, so
    /// without the latch the dialog would be re-shown each frame. QuitNo clears it.
    /// </summary>
    private static bool quitButton;


    [Header("Info Panels")]

    public GameObject discoverPanel;
    public GameObject projectSpecsPanel;
    public GameObject videoPanel;
    public GameObject galleryPanel;
    public GameObject locationPanel;
    public GameObject signatureDevelopersPanel;
    public GameObject contactUsPanel;
    public GameObject associatedPartners;

    [Header("Gallery Elements")] 

    public GameObject mainGalleryPanel;
    public GameObject theResidencesGalleryPanel;
    public GameObject signatureScrollView;
    public GameObject autographScrollView;
    public GameObject monogramScrollView;
    public GameObject amenitiesScrollView;
    public GameObject publicAreaScrollView;
    public GameObject constructionUpdatesScrollView;

    

    [Header("Discover Elements")]


    public GameObject signaturePanel;
    public GameObject autographPanel;
    public GameObject monogramPanel;
    public GameObject tajPanel;
    


    [Header("Header Gallery")]

    public GameObject signatureHeaderGallery;
    public GameObject autographHeaderGallery;
    public GameObject monogramHeaderGallery;


    /// <summary>
    /// In each gallery, GetChild(1) holds the ScrollRect, HorizontalScrollSnap and FingersDrag, and
    /// GetChild(1).GetChild(1) is the landscape pagination. GetChild(2) is the portrait layout,
    /// with its pagination toggles under GetChild(2).GetChild(2).
    /// </summary>
    [Header("Main Panel Gallery")]

    public GameObject[] mainPanelGallery;

    [Header("Main Interact Panel")]

    public GameObject interactivePanel;
    /// <summary>
    /// Indexed by the value passed to ClickInteractPanel.
    /// </summary>
    public GameObject[] mainInteractPanel;

    /// <summary>
    /// Shown by ClickFloorPlanIcon for the Autograph and Monogram towers. Signature uses
    /// signatureAssets.floorPlanNumber instead.
    /// </summary>
    [Header("Floor Number Panels")]

    public GameObject autographFloorPlanPanel;
    public GameObject monogramFloorPlanPanel;

    /// <summary>
    /// The element index equals the floor index passed to ClickAutographFloorButton. It is then
    /// kept in currentBHKPanelIndex.
    /// </summary>
    [Header("Autograph Class")]

    public AutographAssets[] autoGraphAssets;

    [Header("Monogram Class")]

    public MonoGramAssets[] monoGramAssets;

    [Header("Signature Class")]

    public SignatureAssets signatureAssets;

    [Header("Contact Us")]

    public GameObject enquireForm;
    /// <summary>
    /// Each Text sits under an InputField. SubmitQuery reads the Text values, and
    /// ResetContactFormContent clears the parent InputField.
    /// </summary>
    public Text senderName;
    public Text senderEmail;
    public Text senderPhoneNumber;
    public Text senderQuery;

    /// <summary>
    /// Filled in by SubmitQuery just before the mailto link is built.
    /// </summary>
    private string email;
    private string subject;
    private string body;

    /// <summary>
    /// Static, so the instructions show only on the first ShowInstruction call in a process, even
    /// across scene reloads.
    /// </summary>
    public static bool instruction;

    /// <summary>
    /// An instance field, so it starts false each time this component is created.
    /// </summary>
    bool returnHomeStarted;

    /// <summary>
    /// Set to true by VR. It is public and static, so other scripts can read it.
    /// </summary>
    public static bool vr;
    // Use this for initialization

    void Start()
    {
        
        // Resets navigation depth so a fresh load of the scene starts at the top menu, even though
        // these flags are static.
        androidBackButton = false;
        levelFiveBack = false;
        levelFourBack = false;
        levelThreeBack = false;
        levelTwoBack = false;
        levelOneBack = false;
        infoPanelGalleryBack = false;
        mainPanelGalleryBack = false;
        videoPanelBack = false;
        vrModeEnable = false;

        // PlayerPrefs.GetInt returns 0 when the key is missing, so the disclaimer shows until
        // DisclamerAgreeDelay stores 1.
        if (PlayerPrefs.GetInt("FirstTime") == 1)
        {
            disclaimer.SetActive(false);
        }

        else
        {
            disclaimer.SetActive(true);
        }
    }

    public void DisclamerAgree()
    {
        // The checkmark scales up over 0.2 s. The coroutine waits 0.8 s, so the tick is visible
        // before the disclaimer hides.
        iTween.ScaleTo(agreeCheckmark, iTween.Hash("scale", new Vector3(1.0f, 1.0f, 1.0f), "time", 0.2f, "easetype", "linear"));
        StartCoroutine(DisclamerAgreeDelay());
        
    }

    IEnumerator DisclamerAgreeDelay()
    {
        yield return new WaitForSeconds(0.8f);
        // The key is written only on agreement, so the disclaimer is skipped on every later
        // launch.
        PlayerPrefs.SetInt("FirstTime", 1);
        disclaimer.SetActive(false);
        ShowInstruction();
    }

    public void DisclamerDisagree()
    {
        // Same feedback as DisclamerAgree. FirstTime is never written on this path, so the
        // disclaimer shows again on the next launch.
        iTween.ScaleTo(disagreeCheckmark, iTween.Hash("scale", new Vector3(1.0f, 1.0f, 1.0f), "time", 0.2f, "easetype", "linear"));
        StartCoroutine(DisclamerDisagreeDelay());
    }

    IEnumerator DisclamerDisagreeDelay()
    {
        yield return new WaitForSeconds(0.8f);
        Application.Quit();
    }

    public void Touch()
    {
        // Picking touch mode clears vrModeEnable, so Update stops forcing landscape for VR.
        vrModeEnable = false;
        modeSelection.SetActive(false);
        ShowInstruction();
    }

    void ShowInstruction()
    {
        // The first call in a process shows the instructions and sets the static flag. Every later
        // call hides them instead.
        if (!instruction)
        {
            homeInstructions.SetActive(true);
            instruction = true;
        }

        else
        {
            homeInstructions.SetActive(false);
        }
    }

    public void VR()
    {
        // vrModeEnable makes Update hide the back button and force landscape while no other view
        // flag is set. vrPanel slides 800 units right.
        fakeBG.SetActive(true);
        vrModeEnable = true;
        vrPanel.SetActive(true);
        modeSelection.SetActive(false);
        ITweenPanelMoveX(vrPanel, 800f);
        vr = true;
    }

    public void LetsGo()
    {
        homeInstructions.SetActive(false);
    }

    public void QuitYes()
    {
        Application.Quit();
    }

    public void QuitNo()
    {
        // Clearing the latch lets the next Escape press open the dialog again.
        quitParent.SetActive(false);
        quitButton = false;
    }

    IEnumerator ReturnHomeDelay()
    {
        // Steps run in this order. The listeners run first, then after 1 s the portrait layout and
        // the root scale are restored (Update had set the root scale to zero), and the interactive
        // list scrolls to the top. The loading scene is then unloaded. isGoingHome is cleared only
        // after a further second, because while two scenes are loaded and it is false, Update
        // would shrink root to zero again.
        buttonInvoke.GetComponent<Button>().onClick.Invoke();
        yield return new WaitForSeconds(1f);
        Screen.orientation = ScreenOrientation.Portrait;
        root.transform.localScale = new Vector3(1, 1, 1);
        interactivePanel.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<ScrollRect>().verticalNormalizedPosition = 1f;

        SceneManager.UnloadScene("LoadingSceneHome");
        yield return new WaitForSeconds(1f);
        LoadingSceneHome.isGoingHome = false;
    }

    void Update()
    {
        // When a second scene is loaded, the dialog is drawn at half scale; otherwise at full
        // scale.
        if (Input.GetKey(KeyCode.Escape))
        {
            if (!quitButton)
            {
                quitButton = true;
                quitParent.SetActive(true);
                if(SceneManager.sceneCount>1)
                    quitParent.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                else
                    quitParent.transform.localScale = new Vector3(1f, 1f, 1f);
            }
        }

        // While another scene such as LoadingSceneHome is loaded on top, this UI is hidden by
        // scaling root to zero until LoadingSceneHome.isGoingHome turns true. returnHomeStarted
        // then latches, so ReturnHomeDelay starts once rather than on every frame.
        if (SceneManager.sceneCount > 1)
        {
            Debug.Log(LoadingSceneHome.isGoingHome);
            if (!LoadingSceneHome.isGoingHome)
            {
                root.transform.localScale = new Vector3(0, 0, 0);
            }
            else if(!returnHomeStarted)
            {
                returnHomeStarted = true;
                StartCoroutine(ReturnHomeDelay());
            }
        }

        // Keeps the display awake on every frame.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Only the first true flag in this chain is handled. For example, if levelFiveBack and
        // mainPanelGalleryBack are both true, only the floor-plan image layout is updated.
        if (SceneManager.sceneCount == 1)
        {
            if (levelFiveBack)
            {
                // Auto-rotation is allowed, then the reported orientation picks the layout. Only
                // LandscapeLeft counts as landscape here, and any other orientation outside the
                // two portrait values changes nothing.
                Screen.orientation = ScreenOrientation.AutoRotation;

                    if (Screen.orientation == ScreenOrientation.LandscapeLeft)
                    {
                        if (autographActive)
                        {
                            // The landscape view of the image chosen by the floor, BHK and image
                            // indices is shown, and its portrait view is hidden.
                            autoGraphAssets[currentBHKPanelIndex].bhkNum[currentBHKImagePanelIndex].numberOfImages[currentImageIndex].transform.GetChild(1).gameObject.SetActive(false);
                            autoGraphAssets[currentBHKPanelIndex].bhkNum[currentBHKImagePanelIndex].numberOfImages[currentImageIndex].transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
                        }
                        else if (monogramActive)
                        {
                            monoGramAssets[currentBHKPanelIndex].bhkNum[currentBHKImagePanelIndex].numberOfImages[currentImageIndex].transform.GetChild(1).gameObject.SetActive(false);
                            monoGramAssets[currentBHKPanelIndex].bhkNum[currentBHKImagePanelIndex].numberOfImages[currentImageIndex].transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
                        }
                        else if (signatureActive)
                        {
                            // Signature images are picked by currentImageIndex alone, since that
                            // tower has no floor or BHK level.
                            signatureAssets.numberOfImages[currentImageIndex].transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
                            signatureAssets.numberOfImages[currentImageIndex].transform.GetChild(1).gameObject.SetActive(false);
                        }
                    }

                    else if (Screen.orientation == ScreenOrientation.Portrait || Screen.orientation == ScreenOrientation.PortraitUpsideDown)
                    {
                        if (autographActive)
                        {
                            // The reverse of the landscape case: the portrait child is shown and
                            // the landscape view is hidden.
                            autoGraphAssets[currentBHKPanelIndex].bhkNum[currentBHKImagePanelIndex].numberOfImages[currentImageIndex].transform.GetChild(1).gameObject.SetActive(true);
                            autoGraphAssets[currentBHKPanelIndex].bhkNum[currentBHKImagePanelIndex].numberOfImages[currentImageIndex].transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
                        }
                        else if (monogramActive)
                        {
                            monoGramAssets[currentBHKPanelIndex].bhkNum[currentBHKImagePanelIndex].numberOfImages[currentImageIndex].transform.GetChild(1).gameObject.SetActive(true);
                            monoGramAssets[currentBHKPanelIndex].bhkNum[currentBHKImagePanelIndex].numberOfImages[currentImageIndex].transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
                        }
                        else if (signatureActive)
                        {
                            signatureAssets.numberOfImages[currentImageIndex].transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
                            signatureAssets.numberOfImages[currentImageIndex].transform.GetChild(1).gameObject.SetActive(true);
                        }
                    }
                
            }


            else if (mainPanelGalleryBack)
            {
                Screen.orientation = ScreenOrientation.AutoRotation;

                if (Screen.orientation == ScreenOrientation.LandscapeLeft)
                {
                    // The scroll snap's Pagination is pointed at the landscape indicator holder,
                    // so page dots follow the visible layout. The portrait layout under
                    // GetChild(2) is then hidden.
                    currentMainPanelGallery.transform.GetChild(1).gameObject.GetComponent<UnityEngine.UI.Extensions.HorizontalScrollSnap>().Pagination = currentMainPanelGallery.transform.GetChild(1).transform.GetChild(1).transform.GetChild(2).gameObject;
                    currentMainPanelGallery.transform.GetChild(1).transform.GetChild(1).gameObject.SetActive(true);
                    currentMainPanelGallery.transform.GetChild(2).gameObject.SetActive(false);
                }

                else if (Screen.orientation == ScreenOrientation.Portrait || Screen.orientation == ScreenOrientation.PortraitUpsideDown)
                {
                    // In portrait, Pagination moves to GetChild(2).GetChild(2), the same holder
                    // whose toggles ClickMainPanelGallery sets.
                    currentMainPanelGallery.transform.GetChild(1).gameObject.GetComponent<UnityEngine.UI.Extensions.HorizontalScrollSnap>().Pagination = currentMainPanelGallery.transform.GetChild(2).transform.GetChild(2).gameObject;
                    currentMainPanelGallery.transform.GetChild(2).gameObject.SetActive(true);
                    currentMainPanelGallery.transform.GetChild(1).transform.GetChild(1).gameObject.SetActive(false);
                }
            }

            else if (signatureGalleryBack)
            {
                Screen.orientation = ScreenOrientation.AutoRotation;

                if (Screen.orientation == ScreenOrientation.LandscapeLeft)
                {
                    // For these gallery scroll views, GetChild(0).GetChild(1) is the landscape
                    // layout and GetChild(1) the portrait one. The branches below use the same
                    // pattern.
                    signatureScrollView.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
                    signatureScrollView.transform.GetChild(1).gameObject.SetActive(false);
                }

                else if (Screen.orientation == ScreenOrientation.Portrait || Screen.orientation == ScreenOrientation.PortraitUpsideDown)
                {
                    signatureScrollView.transform.GetChild(1).gameObject.SetActive(true);
                    signatureScrollView.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
                }
            }

            else if (autographGalleryBack)
            {
                Screen.orientation = ScreenOrientation.AutoRotation;
                if (Screen.orientation == ScreenOrientation.LandscapeLeft)
                {
                    autographScrollView.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
                    autographScrollView.transform.GetChild(1).gameObject.SetActive(false);
                }

                else if (Screen.orientation == ScreenOrientation.Portrait || Screen.orientation == ScreenOrientation.PortraitUpsideDown)
                {
                    autographScrollView.transform.GetChild(1).gameObject.SetActive(true);
                    autographScrollView.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
                }
            }

            else if (monogramGalleryBack)
            {
                Screen.orientation = ScreenOrientation.AutoRotation;
                if (Screen.orientation == ScreenOrientation.LandscapeLeft)
                {
                    monogramScrollView.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
                    monogramScrollView.transform.GetChild(1).gameObject.SetActive(false);
                }

                else if (Screen.orientation == ScreenOrientation.Portrait || Screen.orientation == ScreenOrientation.PortraitUpsideDown)
                {
                    monogramScrollView.transform.GetChild(1).gameObject.SetActive(true);
                    monogramScrollView.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
                }
            }

            else if (amenitiesGalleryBack)
            {
                Screen.orientation = ScreenOrientation.AutoRotation;
                if (Screen.orientation == ScreenOrientation.LandscapeLeft)
                {
                    amenitiesScrollView.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
                    amenitiesScrollView.transform.GetChild(1).gameObject.SetActive(false);
                }

                else if (Screen.orientation == ScreenOrientation.Portrait || Screen.orientation == ScreenOrientation.PortraitUpsideDown)
                {
                    amenitiesScrollView.transform.GetChild(1).gameObject.SetActive(true);
                    amenitiesScrollView.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
                }
            }

            else if (publicAreasGalleryBack)
            {
                Screen.orientation = ScreenOrientation.AutoRotation;
                if (Screen.orientation == ScreenOrientation.LandscapeLeft)
                {
                    publicAreaScrollView.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
                    publicAreaScrollView.transform.GetChild(1).gameObject.SetActive(false);
                }

                else if (Screen.orientation == ScreenOrientation.Portrait || Screen.orientation == ScreenOrientation.PortraitUpsideDown)
                {
                    publicAreaScrollView.transform.GetChild(1).gameObject.SetActive(true);
                    publicAreaScrollView.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
                }
            }

            else if (constructionUpdatesGalleryBack)
            {
                Screen.orientation = ScreenOrientation.AutoRotation;
                if (Screen.orientation == ScreenOrientation.LandscapeLeft)
                {
                    constructionUpdatesScrollView.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
                    constructionUpdatesScrollView.transform.GetChild(1).gameObject.SetActive(false);
                }

                else if (Screen.orientation == ScreenOrientation.Portrait || Screen.orientation == ScreenOrientation.PortraitUpsideDown)
                {
                    constructionUpdatesScrollView.transform.GetChild(1).gameObject.SetActive(true);
                    constructionUpdatesScrollView.transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
                }
            }

            else if (videoPanelBack)
            {
                // The video panel is always shown in landscape, whatever the device orientation.
                Screen.orientation = ScreenOrientation.LandscapeLeft;
            }
            else if (isLocationImageOpen)
            {
                // currentLocationImage is set by OpenLocationImage. In landscape its
                // GetChild(1).GetChild(0) is shown; in portrait its GetChild(2) is shown.
                Debug.Log(currentLocationImage.name);
                backButtton.SetActive(false);
                Screen.orientation = ScreenOrientation.AutoRotation;

                if (Screen.orientation == ScreenOrientation.LandscapeLeft)
                {
                    currentLocationImage.transform.GetChild(2).gameObject.SetActive(false);
                    currentLocationImage.transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(true);
                }

                else if (Screen.orientation == ScreenOrientation.Portrait || Screen.orientation == ScreenOrientation.PortraitUpsideDown)
                {
                    currentLocationImage.transform.GetChild(2).gameObject.SetActive(true);
                    currentLocationImage.transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(false);
                }
            }
            else if(vrModeEnable)
            {
                // VR mode hides the back button and holds landscape until Touch clears
                // vrModeEnable or another flag above takes over.
                backButtton.SetActive(false);
                Screen.orientation = ScreenOrientation.LandscapeLeft;
            }


            else
            {
                // This runs every frame while no full-size view is open. Besides forcing portrait,
                // it resets the FingersDrag on the last opened floor-plan image of the flagged
                // tower, while the floor, BHK and image indices point at an image (GoBackDelay2/3/4
                // set them to -1 when their lists close).
                Screen.orientation = ScreenOrientation.Portrait;
                if (signatureActive && currentImageIndex >= 0)
                {
                    // No floor or BHK index is checked, because Signature images are picked by
                    // currentImageIndex alone.
                    signatureAssets.numberOfImages[currentImageIndex].transform.GetChild(0).gameObject.GetComponent<FingersDrag>().ResetFromOutside();
                }
                else if (monogramActive && currentBHKPanelIndex >= 0 && currentBHKImagePanelIndex >= 0 && currentImageIndex >= 0)
                {
                    monoGramAssets[currentBHKPanelIndex].bhkNum[currentBHKImagePanelIndex].numberOfImages[currentImageIndex].transform.GetChild(0).gameObject.GetComponent<FingersDrag>().ResetFromOutside();
                }
                else if (autographActive && currentBHKPanelIndex >= 0 && currentBHKImagePanelIndex >= 0 && currentImageIndex >= 0)
                {
                    autoGraphAssets[currentBHKPanelIndex].bhkNum[currentBHKImagePanelIndex].numberOfImages[currentImageIndex].transform.GetChild(0).gameObject.GetComponent<FingersDrag>().ResetFromOutside();
                }
            }
        }

        else
        {
            // While another scene is loaded on top, landscape is forced whatever the flags say.
            Screen.orientation = ScreenOrientation.LandscapeLeft;
        }
    }

    public void MenuSlideOpen()
    {
        // Both ifs are evaluated, but isMenuPanelOpen changes only after 0.4 s, so the second if
        // still sees the old value and does not undo the first.
        if (!isMenuPanelOpen)
        {
            // Opening moves the menu 800 units right and the discover panel 400 right. Closing
            // applies the same offsets negated, so both return to where they started.
            ITweenPanelMoveX(menuPanel, 800f);

            ITweenPanelMoveX(discoverPanel, 400f);
            menuButton.transform.GetChild(0).GetComponent<Image>().sprite = closeButtonImage;
            
            StartCoroutine(delayIn());
        }
        if (isMenuPanelOpen)
        {
            ITweenPanelMoveX(menuPanel, -800f);

            ITweenPanelMoveX(discoverPanel, -400f);
            menuButton.transform.GetChild(0).GetComponent<Image>().sprite = menuButtonImage;


            StartCoroutine(delayOut());
        }
    }

    IEnumerator delayIn()
    {
        yield return new WaitForSeconds(0.4f);
        isMenuPanelOpen = true;
    }

    IEnumerator delayOut()
    {
        yield return new WaitForSeconds(0.4f);
        isMenuPanelOpen = false;
    }

    //------------------------- INFO PANELS (STARTS HERE) ----------------------


    public void OpenProjectSpecsPanel()
    {
        // The info panel scrolls to the top, the menu moves 400 right and the panel moves 800
        // right. GoBackFromCurrentInfoPanelToMainMenuPanel undoes this with -800 and -400 on the
        // panel stored in currentInfoPanel.
        projectSpecsPanel.SetActive(true);
        projectSpecsPanel.transform.GetComponentInChildren<ScrollRect>().verticalNormalizedPosition = 1f;
        ITweenPanelMoveX(menuPanel, 400f);
        ITweenPanelMoveX(projectSpecsPanel, 800f);
        menuButton.SetActive(false);
        backButtton.SetActive(true);
        currentInfoPanel = projectSpecsPanel;
    }

    public void Play()
    {
        // This only activates videoParent. It does not start PlayVideo.
        videoParent.SetActive(true);
    }

    IEnumerator PlayVideo()
    {
        // The two end-of-frame waits come after the full-screen play call. The clip, background,
        // controls and scaling come from the arguments.
        Handheld.PlayFullScreenMovie(videoURL, Color.black, FullScreenMovieControlMode.Full, FullScreenMovieScalingMode.Fill);
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
    }

    public void GoToURL(string URL)
    {
        // The string is handed to the OS unchanged. GoToLocation and GoToSignatureDevelopers do
        // the same.
        Application.OpenURL(URL);
    }


    public void OpenAssociatedPartners()
    {
        associatedPartners.SetActive(true);
        ITweenPanelMoveX(menuPanel, 400f);
        ITweenPanelMoveX(associatedPartners, 800f);
        menuButton.SetActive(false);
        backButtton.SetActive(true);
        currentInfoPanel = associatedPartners;
    }


    public void OpenGalleryPanel()
    {
        // Uses the same 400/800 info-panel offsets as the other Open methods.
        infoPanelGalleryBack = true;
        galleryPanel.SetActive(true);
        ITweenPanelMoveX(menuPanel, 400f);
        ITweenPanelMoveX(galleryPanel, 800f);
        menuButton.SetActive(false);
        backButtton.SetActive(true);
        currentInfoPanel = galleryPanel;
    }


    public void OpenResidencesPanel()
    {
        // The back button is hidden because GoBackToMainGalleryPanel is the way out of these
        // views. currentGalleryElement records what that method must hide.
        backButtton.SetActive(false);
        mainGalleryPanel.SetActive(false);
        theResidencesGalleryBack = true;
        theResidencesGalleryPanel.SetActive(true);
        currentGalleryElement = theResidencesGalleryPanel;
    }

    public void OpenSignatureScrollView()
    {
        // Opened from the residences panel without changing currentGalleryElement.
        // GoBackToTheResidencesPanel returns here, and that field still points at the residences
        // panel.
        theResidencesGalleryPanel.SetActive(false);
        signatureGalleryBack = true;
        signatureScrollView.SetActive(true);
    }

    public void OpenAutographScrollView()
    {
        theResidencesGalleryPanel.SetActive(false);
        autographGalleryBack = true;
        autographScrollView.SetActive(true);
    }

    public void OpenMonogramScrollView()
    {
        theResidencesGalleryPanel.SetActive(false);
        monogramGalleryBack = true;
        monogramScrollView.SetActive(true);
    }

    public void OpenAmenitiesScrollView()
    {
        backButtton.SetActive(false);
        mainGalleryPanel.SetActive(false);
        amenitiesGalleryBack = true;
        amenitiesScrollView.SetActive(true);
        currentGalleryElement = amenitiesScrollView;
    }

    public void OpenPublicAreasScrollView()
    {
        backButtton.SetActive(false);
        mainGalleryPanel.SetActive(false);
        publicAreasGalleryBack = true;
        publicAreaScrollView.SetActive(true);
        currentGalleryElement = publicAreaScrollView;
    }

    public void OpenConstructionUpdatesScrollView()
    {
        backButtton.SetActive(false);
        mainGalleryPanel.SetActive(false);
        constructionUpdatesGalleryBack = true;
        constructionUpdatesScrollView.SetActive(true);
        currentGalleryElement = constructionUpdatesScrollView;
    }

    public void OpenVideoPanel()
    {
        backButtton.SetActive(false);
        mainGalleryPanel.SetActive(false);
        videoPanelBack = true;
        videoPanel.SetActive(true);
        videoParent.SetActive(true);
        currentGalleryElement = videoPanel;
    }

    public void GoBackToTheResidencesPanel()
    {
        // The flags are cleared first, so from the next frame Update no longer swaps these views'
        // layouts. FingersDrag is reset only on a view that is active, but all three views are
        // hidden.
        signatureGalleryBack = false;
        monogramGalleryBack = false;
        autographGalleryBack = false;

        if (signatureScrollView.activeSelf)
        {
            signatureScrollView.transform.GetChild(0).gameObject.GetComponent<FingersDrag>().ResetFromOutside();
        }

        if (autographScrollView.activeSelf)
        {
            autographScrollView.transform.GetChild(0).gameObject.GetComponent<FingersDrag>().ResetFromOutside();
        }

        if (monogramScrollView.activeSelf)
        {
            monogramScrollView.transform.GetChild(0).gameObject.GetComponent<FingersDrag>().ResetFromOutside();
        }
        signatureScrollView.SetActive(false);
        autographScrollView.SetActive(false);
        monogramScrollView.SetActive(false);
        theResidencesGalleryPanel.SetActive(true);
    }

    public void GoBackToMainGalleryPanel()
    {
        // currentGalleryElement must have been set by one of the gallery Open methods, since its
        // name is logged and it is deactivated here. It is null after this method returns.
        Debug.Log(currentGalleryElement.name);
        Screen.orientation = ScreenOrientation.Portrait;
        mainGalleryPanel.SetActive(true);
        theResidencesGalleryBack = false;
        amenitiesGalleryBack = false;
        publicAreasGalleryBack = false;
        constructionUpdatesGalleryBack = false;
        videoPanelBack = false;

        // FingersDrag is reset only for these three scroll views. The residences and video panels
        // are hidden without a reset.
        if (currentGalleryElement == amenitiesScrollView || currentGalleryElement == publicAreaScrollView || currentGalleryElement == constructionUpdatesScrollView)
        {
            currentGalleryElement.transform.GetChild(0).gameObject.GetComponent<FingersDrag>().ResetFromOutside();
        }
        backButtton.SetActive(true);
        currentGalleryElement.SetActive(false);
        currentGalleryElement = null;
    }

   

    public void OpenLocationPanel()
    {
        locationPanel.SetActive(true);
        // Uses the same offsets as the other info panels. The panel is reset to the top of its
        // scroll list first.
        locationPanel.transform.GetComponentInChildren<ScrollRect>().verticalNormalizedPosition = 1f;
        ITweenPanelMoveX(menuPanel, 400f);
        ITweenPanelMoveX(locationPanel, 800f);
        menuButton.SetActive(false);
        backButtton.SetActive(true);
        currentInfoPanel = locationPanel;
    }

    public void OpenLocationImage(GameObject image)
    {
        // The flag switches Update to the location-image layout swap. The location panel and the
        // image both move 400 right, and CloseLocationImage moves them back by -400.
        isLocationImageOpen = true;
        image.SetActive(true);
        currentLocationImage = image;
        ITweenPanelMoveX(locationPanel, 400f);
        ITweenPanelMoveX(currentLocationImage, 400f);
    }

    public void CloseLocationImage()
    {
        isLocationImageOpen = false;
        // Clearing the flag first stops Update's auto-rotation branch before portrait is forced.
        // The image's FingersDrag sits on GetChild(1).
        Screen.orientation = ScreenOrientation.Portrait;
        currentLocationImage.transform.GetChild(1).gameObject.GetComponent<FingersDrag>().ResetFromOutside();
        ITweenPanelMoveX(locationPanel, -400f);
        ITweenPanelMoveX(currentLocationImage, -400f);
        StartCoroutine(CloseLocationImageDelay());
    }

    IEnumerator CloseLocationImageDelay()
    {
        // Waits 0.5 s, the length of the tween, before hiding the image and nulling the reference.
        yield return new WaitForSeconds(0.5f);
        currentLocationImage.SetActive(false);
        currentLocationImage = null;
        backButtton.SetActive(true);
    }

    public void GoToLocation(string url)
    {
        Application.OpenURL(url);
    }

    public void OpenSignatureDevelopersPanel()
    {
        signatureDevelopersPanel.SetActive(true);
        signatureDevelopersPanel.transform.GetComponentInChildren<ScrollRect>().verticalNormalizedPosition = 1f;
        ITweenPanelMoveX(menuPanel, 400f);
        ITweenPanelMoveX(signatureDevelopersPanel, 800f);
        menuButton.SetActive(false);
        backButtton.SetActive(true);
        currentInfoPanel = signatureDevelopersPanel;
    }

    public void GoToSignatureDevelopers(string url)
    {
        Application.OpenURL(url);
    }

    public void OpenContactUsPanel()
    {
        contactUsPanel.SetActive(true);
        ITweenPanelMoveX(menuPanel, 400f);
        ITweenPanelMoveX(contactUsPanel, 800f);
        menuButton.SetActive(false);
        backButtton.SetActive(true);
        currentInfoPanel = contactUsPanel;
    }

    public void MakeCall(string mobilePhoneNumber)
    {
        // The tel: scheme asks the OS to open its dialer with the given number.
        Application.OpenURL("tel:" + mobilePhoneNumber);
    }

    public void OpenEnquiryForm()
    {
        enquireForm.SetActive(true);
        // The back button stays hidden while the form is open. CloseEnquiryForm clears the fields
        // and shows the button again.
        backButtton.SetActive(false);
    }

    public void CloseEnquiryForm()
    {
        ResetContactFormContent();
        enquireForm.SetActive(false);
        backButtton.SetActive(true);
    }

    /// <summary>
    /// The subject and the field text are percent-encoded into the mailto link. The form is cleared
    /// right after the link is handed to the OS.
    /// </summary>
    public void SubmitQuery()
    {
        email = "info@residences.example";
        subject = "Query about the residences";
        // Each field goes on its own line after a fixed label. EscapeDataString then turns spaces
        // into %20 and line breaks into %0A; for example, the subject becomes
        // Query%20about%20the%20residences.
        body = "Name :      " + senderName.text + "\nEmail ID :  " + senderEmail.text + "\nPhone Number : " + senderPhoneNumber.text + "\nEnquiry : " + senderQuery.text + "\n";
        string mailto = "mailto:" + email + "?subject=" + System.Uri.EscapeDataString(subject) + "&body=" + System.Uri.EscapeDataString(body);
        Application.OpenURL(mailto);
        ResetContactFormContent();
    }

    public void ResetContactFormContent()
    {
        // Clearing the parent InputField also updates the Text child, which displays the field's
        // value.
        senderName.transform.parent.GetComponent<InputField>().text = string.Empty;
        senderEmail.transform.parent.GetComponent<InputField>().text = string.Empty;
        senderPhoneNumber.transform.parent.GetComponent<InputField>().text = string.Empty;
        senderQuery.transform.parent.GetComponent<InputField>().text = string.Empty;
    }

    public void GoBackFromCurrentInfoPanelToMainMenuPanel()
    {
        // Reverses the open offsets: the info panel moves -800 and the menu -400. The stored panel
        // is hidden later by the delay coroutine.
        infoPanelGalleryBack = false;
        Screen.orientation = ScreenOrientation.Portrait;
        ITweenPanelMoveX(currentInfoPanel, -800f);
        ITweenPanelMoveX(menuPanel, -400f);
        menuButton.SetActive(true);
        backButtton.SetActive(false);
        StartCoroutine(GoBackFromCurrentInfoPanelToMainMenuPanelDelay());
    }

    //------------------------ INFO PANELS (ENDS HERE) -------------

    IEnumerator GoBackFromCurrentInfoPanelToMainMenuPanelDelay()
    {
        // Waits 0.6 s, a little longer than the 0.5 s tween, before deactivating the stored panel.
        yield return new WaitForSeconds(0.6f);
        currentInfoPanel.SetActive(false);
        currentInfoPanel = null;
    }

    public void ITweenPanelMoveX(GameObject obj, float panelDistance)
    {
        // Moves the object relative to its local position at call time. For example, a panel at x
        // = 0 moved by 800 tweens to x = 800 over 0.5 s, and a later -800 returns it to 0, so
        // every open offset needs a matching close offset.
        Vector3 currentPosition = obj.transform.localPosition;
        currentPosition.x += panelDistance;
        iTween.MoveTo(obj, iTween.Hash("position", currentPosition, "time", 0.5, "islocal", true, "easeType", "easeInOutExpo"));
    }

    public void ITweenPanelMoveY(GameObject obj, float panelDistance)
    {
        // The same relative tween as ITweenPanelMoveX, along local y.
        Vector3 currentPosition = obj.transform.localPosition;
        currentPosition.y += panelDistance;
        iTween.MoveTo(obj, iTween.Hash("position", currentPosition, "time", 0.5, "islocal", true, "easeType", "easeInOutExpo"));
    }

    //------------------Discover Panels--------------

    public void GoToSignatureSection()
    {
        // The tower panel moves 800 left and the discover panel 400 left. Level one of GoBack
        // reverses this with +800 and +400.
        levelOneBack = true;
        signatureMainActive = true;
        signaturePanel.SetActive(true);
        menuButton.SetActive(false);
        ITweenPanelMoveX(discoverPanel, -400f);
        ITweenPanelMoveX(signaturePanel, -800f);
        currentMainPanel = signaturePanel;

    }

    public void GoToAutographSection()
    {
        levelOneBack = true;
        autographMainActive = true;
        autographPanel.SetActive(true);
        menuButton.SetActive(false);
        ITweenPanelMoveX(discoverPanel, -400f);
        ITweenPanelMoveX(autographPanel, -800f);
        currentMainPanel = autographPanel;
    }

    public void GoToMonogramSection()
    {
        levelOneBack = true;
        monogramMainActive = true;
        monogramPanel.SetActive(true);
        menuButton.SetActive(false);
        ITweenPanelMoveX(discoverPanel, -400f);
        ITweenPanelMoveX(monogramPanel, -800f);
        currentMainPanel = monogramPanel;
    }

    public void GoToTajSection()
    {
        // No *MainActive flag is set for this section, so the gallery sync code skips it.
        // ClickFloorPlanIcon has no branch for it either.
        levelOneBack = true;
        tajPanel.SetActive(true);
        menuButton.SetActive(false);
        ITweenPanelMoveX(discoverPanel, -400f);
        ITweenPanelMoveX(tajPanel, -800f);
        currentMainPanel = tajPanel;
    }



    /// <summary>
    /// The deepest true flag, checked from level one down, picks the step. For example, with levels
    /// one to three true and level four false, the BHK panel moves +800, the floor list +400, and
    /// GoBackDelay3 hides the BHK panel. Each flag is cleared only when its coroutine ends 0.5 s
    /// later. Signature images are closed by ClickSignatureBackButton, since Signature never sets
    /// levelThreeBack or levelFourBack.
    /// </summary>
    public void GoBack()
    {
        if (levelOneBack)
        {
            if (levelTwoBack)
            {
                if (levelThreeBack)
                {
                    if (levelFourBack)
                    {
                        if (levelFiveBack)
                        {
                            // Portrait is restored before the image slides out. levelFiveBack
                            // stays true until GoBackDelay5, so Update keeps choosing that branch
                            // until then.
                            Screen.orientation = ScreenOrientation.Portrait;
                            ITweenPanelMoveX(currentImage, 800f);
                            ITweenPanelMoveX(currentBHKImagePanel, 400f);
                            StartCoroutine(GoBackDelay5());
                        }

                        else
                        {
                            ITweenPanelMoveX(currentBHKImagePanel, 800f);
                            ITweenPanelMoveX(currentBHKPanel, 400f);
                            StartCoroutine(GoBackDelay4());
                        }

                    }

                    else
                    {
                        ITweenPanelMoveX(currentBHKPanel, 800f);
                        ITweenPanelMoveX(currentFloorNumberPanel, 400f);
                        StartCoroutine(GoBackDelay3());
                    }

                }

                else
                {
                    ITweenPanelMoveX(currentFloorNumberPanel, 800f);
                    ITweenPanelMoveX(currentMainPanel, 400f);
                    StartCoroutine(GoBackDelay2());
                }

            }

            else
            {
                Debug.Log(currentMainPanel.name);
                ITweenPanelMoveX(currentMainPanel, 800f);
                ITweenPanelMoveX(discoverPanel, 400f);
                StartCoroutine(GoBackDelay());
            }
        }
    }

    IEnumerator GoBackDelay()
    {
        yield return new WaitForSeconds(0.5f);
        // Only for the panel with that exact name, the scroll list at GetChild(0).GetChild(1)
        // returns to the top before the panel is hidden.
        if (currentMainPanel.name == "Taj Main Panel")
            currentMainPanel.transform.GetChild(0).transform.GetChild(1).gameObject.GetComponent<ScrollRect>().verticalNormalizedPosition = 1f;
        menuButton.SetActive(true);
        currentMainPanel.SetActive(false);
        currentMainPanel = null;
        // Leaving a tower clears every tower flag, so Update's portrait branch no longer resets
        // FingersDrag on floor-plan images.
        levelOneBack = false;
        monogramActive = false;
        autographActive = false;
        signatureActive = false;

        signatureMainActive = false;
        autographMainActive = false;
        monogramMainActive = false;
    }

    IEnumerator GoBackDelay2()
    {
        yield return new WaitForSeconds(0.5f);
        // The floor list is hidden only after the 0.5 s tween.
        currentFloorNumberPanel.SetActive(false);
        currentFloorNumberPanel = null;
        levelTwoBack = false;
        // -1 means no signature image is selected, so its index is not used in another list.
        currentImageIndex = -1;
    }

    IEnumerator GoBackDelay3()
    {
        yield return new WaitForSeconds(0.5f);
        currentBHKPanel.SetActive(false);
        currentBHKPanel = null;
        levelThreeBack = false;
        // -1 means no floor is selected. Update's Monogram and Autograph resets check this before
        // indexing.
        currentBHKPanelIndex = -1;
    }

    IEnumerator GoBackDelay4()
    {
        yield return new WaitForSeconds(0.5f);
        currentBHKImagePanel.SetActive(false);
        currentBHKImagePanel = null;
        levelFourBack = false;
        // -1 means no BHK panel is selected. A BHK button must set it again before any image
        // button is used. The image index is cleared too, as the next BHK panel may hold fewer
        // images.
        currentBHKImagePanelIndex = -1;
        currentImageIndex = -1;
    }

    IEnumerator GoBackDelay5()
    {
        yield return new WaitForSeconds(0.5f);
        // Once levelFiveBack clears, Update falls to its portrait branch, which resets FingersDrag
        // on the image still named by currentImageIndex.
        currentImage.SetActive(false);
        currentImage = null;
        levelFiveBack = false;
    }

    //Gallery Element Functions

    public void GoBackFromMainPanelGallery()
    {
        // Copies the full-screen gallery's state back to the tower's header gallery: the scroll
        // position, and the page-dot toggle of the current page. For example, _currentPage 2 turns
        // off all toggles and then turns on the third child's. The page must be less than the
        // number of toggle children.
        mainPanelGalleryBack = false;
        currentMainPanelGallery.transform.GetChild(1).gameObject.GetComponent<FingersDrag>().ResetFromOutside();
        Screen.orientation = ScreenOrientation.Portrait;
        int currentPage;
        if (signatureMainActive == true)
        {
            currentPage = currentMainPanelGallery.transform.GetChild(1).GetComponent<UnityEngine.UI.Extensions.HorizontalScrollSnap>()._currentPage;
            signatureHeaderGallery.GetComponent<ScrollRect>().horizontalNormalizedPosition = currentMainPanelGallery.transform.GetChild(1).GetComponent<ScrollRect>().horizontalNormalizedPosition;
            foreach (Transform child in signatureHeaderGallery.transform.GetChild(1))
            {
                child.gameObject.GetComponentInChildren<Toggle>().isOn = false;
            }
            signatureHeaderGallery.transform.GetChild(1).transform.GetChild(currentPage).gameObject.GetComponentInChildren<Toggle>().isOn = true;
        }

        if (autographMainActive == true)
        {
            currentPage = currentMainPanelGallery.transform.GetChild(1).GetComponent<UnityEngine.UI.Extensions.HorizontalScrollSnap>()._currentPage;
            autographHeaderGallery.GetComponent<ScrollRect>().horizontalNormalizedPosition = currentMainPanelGallery.transform.GetChild(1).GetComponent<ScrollRect>().horizontalNormalizedPosition;
            foreach (Transform child in autographHeaderGallery.transform.GetChild(1))
            {
                child.gameObject.GetComponentInChildren<Toggle>().isOn = false;
            }
            autographHeaderGallery.transform.GetChild(1).transform.GetChild(currentPage).gameObject.GetComponentInChildren<Toggle>().isOn = true;
            // Only the Autograph and Monogram header galleries have their FingersDrag Reset
            // called.
            autographHeaderGallery.GetComponent<FingersDrag>().Reset();
        }

        if (monogramMainActive == true)
        {
            currentPage = currentMainPanelGallery.transform.GetChild(1).GetComponent<UnityEngine.UI.Extensions.HorizontalScrollSnap>()._currentPage;
            monogramHeaderGallery.GetComponent<ScrollRect>().horizontalNormalizedPosition = currentMainPanelGallery.transform.GetChild(1).GetComponent<ScrollRect>().horizontalNormalizedPosition;
            foreach (Transform child in monogramHeaderGallery.transform.GetChild(1))
            {
                child.gameObject.GetComponentInChildren<Toggle>().isOn = false;
            }
            monogramHeaderGallery.transform.GetChild(1).transform.GetChild(currentPage).gameObject.GetComponentInChildren<Toggle>().isOn = true;
            monogramHeaderGallery.GetComponent<FingersDrag>().Reset();
        }
        // Reverses the -400 and -800 offsets applied in ClickMainPanelGallery.
        ITweenPanelMoveX(currentMainPanel, 400f);
        ITweenPanelMoveX(currentMainPanelGallery, 800f);
        StartCoroutine(GoBackFromMainPanelGalleryDelay());
    }

    IEnumerator GoBackFromMainPanelGalleryDelay()
    {
        yield return new WaitForSeconds(0.5f);
        currentMainPanelGallery.SetActive(false);
        currentMainPanelGallery = null;
    }

    public void ClickMainPanelGallery(int index)
    {
        // The reverse of GoBackFromMainPanelGallery: the header gallery's page and scroll position
        // are copied into the chosen full-screen gallery. Its portrait page dots are set under
        // GetChild(2).GetChild(2).
        mainPanelGalleryBack = true;
        mainPanelGallery[index].SetActive(true);

        currentMainPanelGallery = mainPanelGallery[index];
        int currentPage;

        if (signatureMainActive == true)
        {
            currentPage = signatureHeaderGallery.GetComponent<UnityEngine.UI.Extensions.HorizontalScrollSnap>()._currentPage;
            currentMainPanelGallery.transform.GetChild(1).GetComponent<ScrollRect>().horizontalNormalizedPosition = signatureHeaderGallery.GetComponent<ScrollRect>().horizontalNormalizedPosition;
            foreach (Transform child in currentMainPanelGallery.transform.GetChild(2).transform.GetChild(2))
            {
                child.gameObject.GetComponentInChildren<Toggle>().isOn = false;
            }
            currentMainPanelGallery.transform.GetChild(2).transform.GetChild(2).transform.GetChild(currentPage).gameObject.GetComponentInChildren<Toggle>().isOn = true;
        }
        if (autographMainActive == true)
        {
            currentPage = autographHeaderGallery.GetComponent<UnityEngine.UI.Extensions.HorizontalScrollSnap>()._currentPage;
            currentMainPanelGallery.transform.GetChild(1).GetComponent<ScrollRect>().horizontalNormalizedPosition = autographHeaderGallery.GetComponent<ScrollRect>().horizontalNormalizedPosition;
            foreach (Transform child in currentMainPanelGallery.transform.GetChild(2).transform.GetChild(2))
            {
                child.gameObject.GetComponentInChildren<Toggle>().isOn = false;
            }
            currentMainPanelGallery.transform.GetChild(2).transform.GetChild(2).transform.GetChild(currentPage).gameObject.GetComponentInChildren<Toggle>().isOn = true;
        }
        if (monogramMainActive == true)
        {
            currentPage = monogramHeaderGallery.GetComponent<UnityEngine.UI.Extensions.HorizontalScrollSnap>()._currentPage;
            currentMainPanelGallery.transform.GetChild(1).GetComponent<ScrollRect>().horizontalNormalizedPosition = monogramHeaderGallery.GetComponent<ScrollRect>().horizontalNormalizedPosition;
            foreach (Transform child in currentMainPanelGallery.transform.GetChild(2).transform.GetChild(2))
            {
                child.gameObject.GetComponentInChildren<Toggle>().isOn = false;
            }
            currentMainPanelGallery.transform.GetChild(2).transform.GetChild(2).transform.GetChild(currentPage).gameObject.GetComponentInChildren<Toggle>().isOn = true;
        }
        ITweenPanelMoveX(currentMainPanel, -400f);
        ITweenPanelMoveX(currentMainPanelGallery, -800f);
    }


    //GOTO FLOOR PLAN
    public void ClickFloorPlanIcon()
    {
            // Exactly one tower flag becomes true, which decides whose image layout Update swaps.
            // For any other currentMainPanel, no branch runs and currentFloorNumberPanel keeps its
            // previous value before the tweens.
            if (currentMainPanel == signaturePanel)
            {
                levelTwoBack = true;
                signatureActive = true;
                monogramActive = false;
                autographActive = false;
                signatureAssets.floorPlanNumber.SetActive(true);
                currentFloorNumberPanel = signatureAssets.floorPlanNumber;
            }
            else if (currentMainPanel == autographPanel)
            {
                levelTwoBack = true;
                autographActive = true;
                monogramActive = false;
                signatureActive = false;
                autographFloorPlanPanel.SetActive(true);
                currentFloorNumberPanel = autographFloorPlanPanel;
            }
            else if (currentMainPanel == monogramPanel)
            {
                levelTwoBack = true;
                monogramActive = true;
                autographActive = false;
                signatureActive = false;
                monogramFloorPlanPanel.SetActive(true);
                currentFloorNumberPanel = monogramFloorPlanPanel;
            }
        ITweenPanelMoveX(currentMainPanel, -400f);
        ITweenPanelMoveX(currentFloorNumberPanel, -800f);
    }

    //Floor Button Monogram
    public void ClickMonogramFloorButton(int index)
    {
        // The index both picks the floor's BHK panel and is stored for the BHK and image buttons
        // that follow.
        levelThreeBack = true;
        currentBHKPanelIndex = index;
        monoGramAssets[index].bhkNumerPanel.SetActive(true);
        currentBHKPanel = monoGramAssets[index].bhkNumerPanel;
        ITweenPanelMoveX(currentFloorNumberPanel, -400f);
        ITweenPanelMoveX(currentBHKPanel, -800f);
    }

    //Floor Button Autograph
    public void ClickAutographFloorButton(int index)
    {
        levelThreeBack = true;
        currentBHKPanelIndex = index;
        autoGraphAssets[index].bhkNumerPanel.SetActive(true);
        currentBHKPanel = autoGraphAssets[index].bhkNumerPanel;
        ITweenPanelMoveX(currentFloorNumberPanel, -400f);
        ITweenPanelMoveX(currentBHKPanel, -800f);
    }

    //BHK Button Monogram
    public void ClickMonogramBHKButton(int index)
    {
        levelFourBack = true;
        currentBHKImagePanelIndex = index;
        // Uses currentBHKPanelIndex from ClickMonogramFloorButton. That index must be 0 or more
        // here, not the -1 left by GoBackDelay3.
        monoGramAssets[currentBHKPanelIndex].bhkNum[index].bhknum.SetActive(true);
        currentBHKImagePanel = monoGramAssets[currentBHKPanelIndex].bhkNum[index].bhknum;
        ITweenPanelMoveX(currentBHKPanel, -400f);
        ITweenPanelMoveX(currentBHKImagePanel, -800f);
    }

    //BHK Button Autograph
    public void ClickAutographBHKButton(int index)
    {
        levelFourBack = true;
        currentBHKImagePanelIndex = index;
        autoGraphAssets[currentBHKPanelIndex].bhkNum[index].bhknum.SetActive(true);
        currentBHKImagePanel = autoGraphAssets[currentBHKPanelIndex].bhkNum[index].bhknum;
        ITweenPanelMoveX(currentBHKPanel, -400f);
        ITweenPanelMoveX(currentBHKImagePanel, -800f);
    }

    //Image Button Monogram
    public void ClickMonogramImageButton(int index)
    {
        levelFiveBack = true;
        currentImageIndex = index;
        monoGramAssets[currentBHKPanelIndex].bhkNum[currentBHKImagePanelIndex].numberOfImages[index].SetActive(true);
        currentImage = monoGramAssets[currentBHKPanelIndex].bhkNum[currentBHKImagePanelIndex].numberOfImages[index];
        // interactableFloor turns the nested child in both layouts on or off together.
        if (monoGramAssets[currentBHKPanelIndex].interactableFloor)
        {
            monoGramAssets[currentBHKPanelIndex].bhkNum[currentBHKImagePanelIndex].numberOfImages[index].transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(true);
            monoGramAssets[currentBHKPanelIndex].bhkNum[currentBHKImagePanelIndex].numberOfImages[index].transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            monoGramAssets[currentBHKPanelIndex].bhkNum[currentBHKImagePanelIndex].numberOfImages[index].transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(false);
            monoGramAssets[currentBHKPanelIndex].bhkNum[currentBHKImagePanelIndex].numberOfImages[index].transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
        }
        ITweenPanelMoveX(currentBHKImagePanel, -400f);
        ITweenPanelMoveX(currentImage, -800f);
    }

    //Image Button Autograph
    public void ClickAutographImageButton(int index)
    {
        levelFiveBack = true;
        currentImageIndex = index;
        // Relies on currentBHKPanelIndex and currentBHKImagePanelIndex set by the Autograph floor
        // and BHK buttons.
        autoGraphAssets[currentBHKPanelIndex].bhkNum[currentBHKImagePanelIndex].numberOfImages[index].SetActive(true);
        currentImage = autoGraphAssets[currentBHKPanelIndex].bhkNum[currentBHKImagePanelIndex].numberOfImages[index];
        if (autoGraphAssets[currentBHKPanelIndex].interactableFloor)
        {
            autoGraphAssets[currentBHKPanelIndex].bhkNum[currentBHKImagePanelIndex].numberOfImages[index].transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(true);
            autoGraphAssets[currentBHKPanelIndex].bhkNum[currentBHKImagePanelIndex].numberOfImages[index].transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            autoGraphAssets[currentBHKPanelIndex].bhkNum[currentBHKImagePanelIndex].numberOfImages[index].transform.GetChild(1).transform.GetChild(0).gameObject.SetActive(false);
            autoGraphAssets[currentBHKPanelIndex].bhkNum[currentBHKImagePanelIndex].numberOfImages[index].transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).gameObject.SetActive(false);
        }
        ITweenPanelMoveX(currentBHKImagePanel, -400f);
        ITweenPanelMoveX(currentImage, -800f);
    }

    public void ClickSignatureImageButton(int index)
    {
        // Slides out signatureAssets.floorPlanNumber directly, since Signature has no BHK image
        // panel between it and the image.
        levelFiveBack = true;
        currentImageIndex = index;
        signatureAssets.numberOfImages[index].SetActive(true);
        currentImage = signatureAssets.numberOfImages[index];
        ITweenPanelMoveX(signatureAssets.floorPlanNumber, -400f);
        ITweenPanelMoveX(currentImage, -800f);
    }

    public void ClickSignatureBackButton()
    {
        // Unlike GoBack, this clears levelFiveBack at once. Update then forces portrait at once,
        // and because currentImageIndex is kept, it resets FingersDrag on this image.
        levelFiveBack = false;
        Screen.orientation = ScreenOrientation.Portrait;
        ITweenPanelMoveX(signatureAssets.floorPlanNumber, 400f);
        ITweenPanelMoveX(currentImage, 800f);
        StartCoroutine(ClickSignatureBackButtonDelay());
    }

    IEnumerator ClickSignatureBackButtonDelay()
    {
        // Hides the image after the 0.5 s tween.
        yield return new WaitForSeconds(0.5f);
        currentImage.SetActive(false);
        currentImage = null;
    }

    public void ClickInteractPanel(int index)
    {
        // The panel slides 800 left. ClickInteractiveBack moves it 800 right and hides it 0.5 s
        // later.
        mainInteractPanel[index].SetActive(true);
        currentInteractPanel = mainInteractPanel[index];
        ITweenPanelMoveX(currentInteractPanel, -800f);
    }

    public void ClickInteractiveBack()
    {
        ITweenPanelMoveX(currentInteractPanel, 800f);
        StartCoroutine(ClickInteractiveBackDelay());
    }

    IEnumerator ClickInteractiveBackDelay()
    {
        yield return new WaitForSeconds(0.5f);
        currentInteractPanel.SetActive(false);
        currentInteractPanel = null;
    }

    public void OpenMainInteractivePanel()
    {
        interactivePanel.SetActive(true);
        // The list at GetChild(0).GetChild(0) scrolls to the top. ReturnHomeDelay resets the same
        // ScrollRect.
        interactivePanel.transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<ScrollRect>().verticalNormalizedPosition = 1f;
        ITweenPanelMoveX(discoverPanel, -400f);
        ITweenPanelMoveX(interactivePanel, -800f);
    }

    public void CloseMainInteractivePanel()
    {
        ITweenPanelMoveX(discoverPanel, 400f);
        ITweenPanelMoveX(interactivePanel, 800f);
        StartCoroutine(CloseMainInteractivePanelDelay());
    }

    IEnumerator CloseMainInteractivePanelDelay()
    {
        yield return new WaitForSeconds(0.5f);
        // Only deactivates the panel. discoverPanel was already moved back by the 400 offset.
        interactivePanel.SetActive(false);
    }
}
