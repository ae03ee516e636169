/*
 * Drives a floor-plan browser for a building: a floor list with info popups, a per-floor plan
 * view, a per-apartment layout view with a live sale status, and emailing a layout image to an
 * address the user types. Click handlers read the clicked object's name and its parent's name from
 * the EventSystem and store them in static fields, so that Update can replay the same three views
 * without a click when InteractiveFeatures.fromInteriorScene is set. OpenIndividualsLayouts starts
 * the status request to apartmentInfoApi, and SendEmail later finds the same layout through
 * buttonParent and buttonName, copies its image from streaming assets to persistentDataPath, mails
 * it over SMTP and deletes the copy on success. Scene changes go through SwitchScene.currName and
 * an additively loaded LoadingScene, which Update unloads once LoadingScene.isLoading is false.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Net.Mail;
using System.Net;
using System.Net.Security;
using LitJson;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A Unity component whose inspector fields point at the UI objects it toggles; most of the
/// selection state is static so that it outlives scene loads.
/// </summary>
public class CRMUI : MonoBehaviour
{
    /// <summary>
    /// GetApartmentDetail posts the form field ApartmentNumber to this endpoint and reads
    /// data.Status from the JSON reply.
    /// </summary>
    public static string apartmentInfoApi = "https://status.example/crm/api.php?method=getApartmentStatus";
    public static string smtpHost = "smtp.gmail.com";
    /// <summary>
    /// Port 587 is paired with EnableSsl in SendEmail, so the session is upgraded to TLS after the
    /// plain connection opens.
    /// </summary>
    public static int smtpPort = 587;
    // The mail account's password is not built into the app; the deployment sets it.
    public static string smtpPassword;

    public GameObject floorPanel;
    /// <summary>
    /// OpenFloorPanel and CloseFloorPanel swap these two, so only one of select and cancel is
    /// visible at a time.
    /// </summary>
    public GameObject selectButton, cancelButton, scrollContent;
    public GameObject backToHome, backToExterior, backToExterior1;
    public GameObject floorPlanImageAndButtonsParent;
    public GameObject floorPlanImagesParent;
    /// <summary>
    /// Set by OpenIndividualsLayouts to the clicked button's parent name; b1 only logs it.
    /// </summary>
    public static string floorNumber;
    string layoutSceneName;
    /// <summary>
    /// Holds the characters of the matched floor object's name so the label code can take its last
    /// one or two digits.
    /// </summary>
    public static char[] ch;
    /// <summary>
    /// These selections are static so they survive scene loads; Update replays the views from them
    /// when returning from an interior scene, where there is no clicked object to read.
    /// </summary>
    public static string buttonNumber;
    public static string currentSelectedFloorPlan;
    public static string buttonParent;
    public static string buttonName;
    public static string sceneName;
    /// <summary>
    /// Cached by OpenIndividualsLayouts and used by SendEmail, so the layout view has to be opened
    /// before a send finds anything.
    /// </summary>
    public static int floorPlanImagesChildCount;

    /// <summary>
    /// Set true by b1 after it queues the layout scene load.
    /// </summary>
    public static bool fromCRM = false;
    /// <summary>
    /// Built from the floor digits, "th_floor_" and unitNo, and sent to the status endpoint as the
    /// apartment number.
    /// </summary>
    public static string uniqueID;
    public static string unitNo;

    /// <summary>
    /// The last status string the endpoint returned, kept after the request ends.
    /// </summary>
    public static string apiStatus;

    public GameObject statusPanel;
    /// <summary>
    /// successText shows step markers during a send; sendingText and sentText are the notices the
    /// user sees.
    /// </summary>
    public Text statusText, floorNumberText, successText, sendingText, sentText;

    [System.Serializable]
    public class ApartmentStatus
    {
        public string apartmentNumber;
    }

    void Start()
    {
        // Scale 1 shows the home UI; LoadScene and b1 hide it with scale 0 rather than
        // deactivating it.
        GameObject.FindGameObjectWithTag("HomeUI").transform.localScale = new Vector3(1, 1, 1);
        // One folder per floor group under persistentDataPath; each CreateDirectory is reached
        // only when that folder is missing.
        if (!Directory.Exists(Application.persistentDataPath + "/4th Floor/"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/4th Floor/");
        }
        if (!Directory.Exists(Application.persistentDataPath + "/5th to 27th Floor/"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/5th to 27th Floor/");
        }
        if (!Directory.Exists(Application.persistentDataPath + "/28th Floor/"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/28th Floor/");
        }
        if (!Directory.Exists(Application.persistentDataPath + "/29th Floor/"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/29th Floor/");
        }
        // Back-button defaults for entering from home; Update swaps them when arriving from the
        // exterior.
        backToHome.SetActive(true);
        backToExterior.SetActive(false);
        backToExterior1.SetActive(true);
    }

    string CompleteFilePath;

    private void OnEnable()
    {
    }
    public void LoadScene(string sceneName)
    {
        GameObject.FindGameObjectWithTag("HomeUI").transform.localScale = new Vector3(0, 0, 0);

        // The previous scene is unloaded only when it is loaded, since it is looked up by the name
        // stored in SwitchScene.currName.
        if (SceneManager.GetSceneByName(SwitchScene.currName).isLoaded)
        {
            SceneManager.UnloadScene(SwitchScene.currName);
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

        // Clearing the cache and unloading unused assets frees memory before the next scene
        // arrives.
        Caching.ClearCache();
        Resources.UnloadUnusedAssets();

        // The target is stored in SwitchScene.currName before LoadingScene is added; the next
        // LoadScene or b1 call unloads the scene under that name.
        SwitchScene.currName = sceneName;
        SceneManager.LoadScene("LoadingScene", LoadSceneMode.Additive);
    }
    // Update is called once per frame
    void Update()
    {
        // Returning from an interior scene, the three views are rebuilt from buttonNumber,
        // currentSelectedFloorPlan, buttonParent, buttonName and sceneName. The flag is cleared
        // afterwards, so this runs once per return.
        if (InteractiveFeatures.fromInteriorScene == true)
        {
            InfoPopUp();
            OpenFloorPlan();
            OpenIndividualsLayouts();
            InteractiveFeatures.fromInteriorScene = false;
        }
        else if (InteractiveFeatures.fromExterior == true)
        {
            // Arriving from the exterior, the home back button is hidden and both exterior ones
            // shown; clearing the flag makes this a one-time swap.
            backToHome.SetActive(false);
            backToExterior.SetActive(true);
            backToExterior1.SetActive(true);
            InteractiveFeatures.fromExterior = false;
        }
        // This check runs every frame, not only right after a load.
        if (LoadingScene.isLoading == false)
        {
            SceneManager.UnloadScene("LoadingScene");
        }
    }

    public void OpenFloorPanel()
    {
        cancelButton.SetActive(true);
        selectButton.SetActive(false);
    }
    public void CloseFloorPanel()
    {
        selectButton.SetActive(true);
        cancelButton.SetActive(false);
        // Closing the panel also clears every popup highlight.
        CloseInfoPopUp();
    }
    public void InfoPopUp()
    {
        if (InteractiveFeatures.fromInteriorScene == false)
        {
            // The clicked button's name must be a 1-based number; int.Parse throws on any other
            // name and the method stops there.
            buttonNumber = EventSystem.current.currentSelectedGameObject.name;
        }
        int selectedButtonNumber = int.Parse(buttonNumber);
        // The loop runs over the scrollContent children, so floorPanel needs at least as many
        // children, each with a Text at child index 1.
        int scrollChilds = scrollContent.gameObject.transform.GetChildCount();
        for (int i = 0; i < scrollChilds; i++)
        {
            scrollContent.transform.GetChild(i).gameObject.SetActive(false);
            floorPanel.transform.GetChild(i).gameObject.GetComponent<Image>().color = new Color32(6, 97, 163, 255);
            floorPanel.transform.GetChild(i).GetChild(1).gameObject.GetComponent<Text>().color = new Color32(255, 255, 255, 255);
            // Example: button "3" gives selectedButtonNumber 3, so index 2 turns white with blue
            // text and scroll child 2 is the only one shown; every other entry is reset to blue
            // with white text.
            if (selectedButtonNumber - 1 == i)
            {
                floorPanel.transform.GetChild(i).gameObject.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
                floorPanel.transform.GetChild(i).GetChild(1).gameObject.GetComponent<Text>().color = new Color32(6, 97, 163, 255);
                scrollContent.transform.GetChild(i).gameObject.SetActive(true);
            }
        }
    }
    public void CloseInfoPopUp()
    {
        int scrollChilds = scrollContent.gameObject.transform.GetChildCount();
        for (int i = 0; i < scrollChilds; i++)
        {
            floorPanel.transform.GetChild(i).gameObject.GetComponent<Image>().color = new Color32(6, 97, 163, 255);
            floorPanel.transform.GetChild(i).GetChild(1).gameObject.GetComponent<Text>().color = new Color32(255, 255, 255, 255);
            scrollContent.transform.GetChild(i).gameObject.SetActive(false);
        }
    }
    public void OpenFloorPlan()
    {
        // The background image is turned on for any plan.
        floorPlanImageAndButtonsParent.GetComponent<Image>().enabled = true;
        if (InteractiveFeatures.fromInteriorScene == false)
        {
            // The plan to show is named by the clicked button's parent.
            currentSelectedFloorPlan = EventSystem.current.currentSelectedGameObject.transform.parent.name;
        }
        // Children 0 to 25 are the plans and child 26 is shown with any of them, so the parent
        // needs at least 27 children. Only a child whose name matches stays active, and none stays
        // active if nothing matches.
        for (int i = 0; i <= 25; i++)
        {
            floorPlanImageAndButtonsParent.transform.GetChild(i).gameObject.SetActive(false);

            if (currentSelectedFloorPlan == floorPlanImageAndButtonsParent.transform.GetChild(i).name)
            {
                floorPlanImageAndButtonsParent.transform.GetChild(i).gameObject.SetActive(true);
            }
        }
        if (InteractiveFeatures.fromInteriorScene == false || InteractiveFeatures.fromExterior == false)
        {
            floorNumberText.gameObject.SetActive(true);
        }

        // The value from GetLastPart is tested with "th Floor " appended, so "21" gives "21st
        // Floor", "22" gives "22nd Floor", "23" gives "23rd Floor", and any other value such as
        // "7" gives "7th Floor".
        if (Orbit_Box_Utility.GetLastPart(currentSelectedFloorPlan, 'r') + "th Floor " == "21th Floor ")
        {
            floorNumberText.text = Orbit_Box_Utility.GetLastPart(currentSelectedFloorPlan, 'r') + "st Floor";
        }
        else if (Orbit_Box_Utility.GetLastPart(currentSelectedFloorPlan, 'r') + "th Floor " == "22th Floor ")
        {
            floorNumberText.text = Orbit_Box_Utility.GetLastPart(currentSelectedFloorPlan, 'r') + "nd Floor";
        }
        else if (Orbit_Box_Utility.GetLastPart(currentSelectedFloorPlan, 'r') + "th Floor " == "23th Floor ")
        {
            floorNumberText.text = Orbit_Box_Utility.GetLastPart(currentSelectedFloorPlan, 'r') + "rd Floor";
        }
        else
        {
            floorNumberText.text = Orbit_Box_Utility.GetLastPart(currentSelectedFloorPlan, 'r') + "th Floor";
        }
        // Child 26 is shown with every plan and hidden again by CloseFloorPlan.
        floorPlanImageAndButtonsParent.transform.GetChild(26).gameObject.SetActive(true);
    }
    public void CloseFloorPlan()
    {
        // Undoes OpenFloorPlan by hiding the background and all 27 children.
        floorPlanImageAndButtonsParent.GetComponent<Image>().enabled = false;
        if (!InteractiveFeatures.fromInteriorScene || !InteractiveFeatures.fromExterior)
        {
            floorNumberText.gameObject.SetActive(false);
        }
        for (int i = 0; i <= 25; i++)
        {
            floorPlanImageAndButtonsParent.transform.GetChild(i).gameObject.SetActive(false);
        }
        floorPlanImageAndButtonsParent.transform.GetChild(26).gameObject.SetActive(false);
    }
    public void OpenIndividualsLayouts()
    {
        // The floor label is hidden while a layout is open; CloseIndividualsLayout shows it again.
        if (!InteractiveFeatures.fromInteriorScene || !InteractiveFeatures.fromExterior)
        {
            floorNumberText.gameObject.SetActive(false);
        }

        // The status text still reads "Loading....." from the last close until GetApartmentDetail
        // replaces it.
        statusPanel.SetActive(true);
        if (InteractiveFeatures.fromInteriorScene == false)
        {
            buttonParent = EventSystem.current.currentSelectedGameObject.gameObject.transform.parent.name;
            buttonName = EventSystem.current.currentSelectedGameObject.name;
            // The scene to load comes from the text of the clicked button's first child; b1 later
            // loads it through layoutSceneName.
            sceneName = EventSystem.current.currentSelectedGameObject.transform.GetChild(0).GetComponent<Text>().text;
        }

        floorPlanImagesChildCount = floorPlanImagesParent.transform.GetChildCount();

        Debug.Log("button parent" + buttonParent);
        Debug.Log("button name" + buttonName);

        // Example: a GetLastPart result of "12" and unitNo "3" give "12th_floor_3". unitNo comes
        // from SetUnitNumber, so that call has to come first or the id ends with the previous
        // unit.
        uniqueID = (Orbit_Box_Utility.GetLastPart(buttonParent, 'r') + "th_floor_" + unitNo);
        Debug.Log("unique ID Final" + uniqueID);

        // The request runs as a coroutine; the rest of this method does not wait for it.
        StartCoroutine(GetApartmentDetail(apartmentInfoApi, uniqueID));

        floorNumber = buttonParent;
        layoutSceneName = sceneName;
        // The last child is shown for any layout, and the loop stops at count minus 2, so it is
        // never matched by name.
        floorPlanImagesParent.transform.GetChild(floorPlanImagesChildCount - 1).gameObject.SetActive(true);
        for (int i = 0; i <= floorPlanImagesChildCount - 2; i++)
        {
            // The floor object is matched by the parent's name, then the layout inside it by the
            // button's name.
            if (floorPlanImagesParent.transform.GetChild(i).name == buttonParent)
            {

                floorPlanImagesParent.transform.GetChild(i).gameObject.SetActive(true);
                for (int b = 0; b < floorPlanImagesParent.transform.GetChild(i).GetChildCount(); b++)
                {
                    if (floorPlanImagesParent.transform.GetChild(i).GetChild(b).name == buttonName)
                    {
                        floorPlanImagesParent.transform.GetChild(i).GetChild(b).gameObject.SetActive(true);
                        ch = floorPlanImagesParent.transform.GetChild(i).gameObject.transform.name.ToCharArray();
                        // Floor4, Floor28 and Floor29 keep their own labels; every other layout
                        // gets a 200 by 50 label at child 1 with rewritten text.
                        if (floorPlanImagesParent.transform.GetChild(i).gameObject.name != "Floor4" && floorPlanImagesParent.transform.GetChild(i).gameObject.name != "Floor28" && floorPlanImagesParent.transform.GetChild(i).gameObject.name != "Floor29")
                        {
                            floorPlanImagesParent.transform.GetChild(i).GetChild(b).GetChild(1).gameObject.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 50);
                            Debug.Log("parent" + floorPlanImagesParent.transform.GetChild(i).name);
                            // A six-character name such as "Floor5" uses its last character,
                            // giving "5th FLOOR". Longer names use their last two, so "Floor21"
                            // gives "21st FLOOR", "Floor22" gives "22nd FLOOR", "Floor23" gives
                            // "23rd FLOOR" and "Floor14" gives "14th FLOOR".
                            if (ch.Length == 6)
                            {
                                if (ch[ch.Length - 1] + "th FLOOR" == "21th FLOOR")
                                {
                                    floorPlanImagesParent.transform.GetChild(i).GetChild(b).GetChild(1).gameObject.transform.GetComponent<Text>().text = ch[ch.Length - 1] + "st FLOOR";
                                }
                                else if (ch[ch.Length - 1] + "th FLOOR" == "22th FLOOR")
                                {
                                    floorPlanImagesParent.transform.GetChild(i).GetChild(b).GetChild(1).gameObject.transform.GetComponent<Text>().text = ch[ch.Length - 1] + "nd FLOOR";
                                }
                                else if (ch[ch.Length - 1] + "th FLOOR" == "23th FLOOR")
                                {
                                    floorPlanImagesParent.transform.GetChild(i).GetChild(b).GetChild(1).gameObject.transform.GetComponent<Text>().text = ch[ch.Length - 1] + "rd FLOOR";
                                }
                                else
                                {
                                    floorPlanImagesParent.transform.GetChild(i).GetChild(b).GetChild(1).gameObject.transform.GetComponent<Text>().text = ch[ch.Length - 1] + "th FLOOR";
                                }

                            }
                            else if (ch[ch.Length - 2] + "" + ch[ch.Length - 1] + "th FLOOR" == "21th FLOOR")
                            {
                                floorPlanImagesParent.transform.GetChild(i).GetChild(b).GetChild(1).gameObject.transform.GetComponent<Text>().text = ch[ch.Length - 2] + "" + ch[ch.Length - 1] + "st FLOOR";
                            }
                            else if (ch[ch.Length - 2] + "" + ch[ch.Length - 1] + "th FLOOR" == "22th FLOOR")
                            {
                                floorPlanImagesParent.transform.GetChild(i).GetChild(b).GetChild(1).gameObject.transform.GetComponent<Text>().text = ch[ch.Length - 2] + "" + ch[ch.Length - 1] + "nd FLOOR";
                            }
                            else if (ch[ch.Length - 2] + "" + ch[ch.Length - 1] + "th FLOOR" == "23th FLOOR")
                            {
                                floorPlanImagesParent.transform.GetChild(i).GetChild(b).GetChild(1).gameObject.transform.GetComponent<Text>().text = ch[ch.Length - 2] + "" + ch[ch.Length - 1] + "rd FLOOR";
                            }
                            else
                            {
                                floorPlanImagesParent.transform.GetChild(i).GetChild(b).GetChild(1).gameObject.transform.GetComponent<Text>().text = ch[ch.Length - 2] + "" + ch[ch.Length - 1] + "th FLOOR";
                            }
                        }
                    }
                }
            }
        }
    }

    public void CloseIndividualsLayout()
    {
        // Every floor object is hidden, including the last. Grandchildren are hidden under all but
        // the last child, so the contents of the last one keep their state.
        for (int i = 0; i < floorPlanImagesParent.transform.GetChildCount(); i++)
        {

            floorPlanImagesParent.transform.GetChild(i).gameObject.SetActive(false);
            for (int b = 0; b < floorPlanImagesParent.transform.GetChild(i).GetChildCount(); b++)
            {
                if (floorPlanImagesParent.transform.GetChildCount() - 1 != i)
                {
                    floorPlanImagesParent.transform.GetChild(i).GetChild(b).gameObject.SetActive(false);
                }
            }
        }
        if (InteractiveFeatures.fromInteriorScene == false || InteractiveFeatures.fromExterior == false)
        {
            floorNumberText.gameObject.SetActive(true);
        }

        // Restores the label for the floor plan that is still open underneath.
        if (Orbit_Box_Utility.GetLastPart(currentSelectedFloorPlan, 'r') + "th Floor " == "21th Floor ")
        {
            floorNumberText.text = Orbit_Box_Utility.GetLastPart(currentSelectedFloorPlan, 'r') + "st Floor";
        }
        else if (Orbit_Box_Utility.GetLastPart(currentSelectedFloorPlan, 'r') + "th Floor " == "22th Floor ")
        {
            floorNumberText.text = Orbit_Box_Utility.GetLastPart(currentSelectedFloorPlan, 'r') + "nd Floor ";
        }
        else if (Orbit_Box_Utility.GetLastPart(currentSelectedFloorPlan, 'r') + "th Floor " == "23th Floor ")
        {
            floorNumberText.text = Orbit_Box_Utility.GetLastPart(currentSelectedFloorPlan, 'r') + "rd Floor ";
        }
        else
        {
            floorNumberText.text = Orbit_Box_Utility.GetLastPart(currentSelectedFloorPlan, 'r') + "th Floor ";
        }

        // The panel, email field and status text are reset, so the next layout opens in the
        // loading state with an empty address.
        statusPanel.SetActive(false);
        emailID.text = string.Empty;
        statusText.color = Color.black;
        statusText.text = "Loading.....";
    }

    public void b1()
    {
        Debug.Log(floorNumber);
        Debug.Log(layoutSceneName);
        Debug.Log(EventSystem.current.currentSelectedGameObject.gameObject.transform.parent.tag);
        Debug.Log(layoutSceneName);
        // Uses the same teardown as LoadScene but loads layoutSceneName, which
        // OpenIndividualsLayouts copied from sceneName.
        GameObject.FindGameObjectWithTag("HomeUI").transform.localScale = new Vector3(0, 0, 0);
        if (SceneManager.GetSceneByName(SwitchScene.currName).isLoaded)
        {
            SceneManager.UnloadScene(SwitchScene.currName);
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

        SwitchScene.currName = layoutSceneName;
        SceneManager.LoadScene("LoadingScene", LoadSceneMode.Additive);

        // SceneManager.LoadScene finishes on a later frame, so fromCRM is already true when
        // LoadingScene starts.
        fromCRM = true;
    }

    public void SetUnitNumber(string s)
    {
        // Stores the unit used in uniqueID on the next OpenIndividualsLayouts call.
        unitNo = s;
    }
    public void OnBookOnlineClick()
    {
        // Opens the booking page in the system browser.
        Application.OpenURL("https://booking.example/?filter_projects=symphony-buisness-bay");
    }

    IEnumerator GetApartmentDetail(string url, string apartmentno)
    {
        ApartmentStatus apartmentStatus = new ApartmentStatus();
        apartmentStatus.apartmentNumber = apartmentno;

        // The form carries one field, and its Content-Type header is overwritten to urlencoded.
        WWWForm form = new WWWForm();
        form.AddField("ApartmentNumber", apartmentno);

        byte[] rawData = form.data;
        Dictionary<string, string> headers = form.headers;
        headers["Content-Type"] = "application/x-www-form-urlencoded";

        WWW www = new WWW(url, rawData, headers);
        // Waits for the reply over several frames without blocking the UI.
        yield return www;

        Debug.Log(www.text);

        // A reply without a data.Status value throws here, which ends the coroutine and leaves the
        // status text as it was.
        apiStatus = JsonMapper.ToObject(www.text)["data"]["Status"].ToString();

        Debug.Log(apiStatus);

        // "Unsold" is shown as green "Available", "Sold" in red and "Booked" in orange; any other
        // value leaves the text unchanged.
        if (apiStatus == "Unsold")
        {
            statusText.color = Color.green;
            statusText.text = "Available";
        }
        else if (apiStatus == "Sold")
        {
            statusText.color = Color.red;
            statusText.text = apiStatus;
        }
        else if (apiStatus == "Booked")
        {
            statusText.color = new Color(0.94f, 0.38f, 0f);
            statusText.text = apiStatus;
        }
    }

    public InputField emailID;

    public void OnSendEmailCLick()
    {
        // Runs as a coroutine so it can wait for the image copy before attaching it.
        StartCoroutine(SendEmail());
    }

    IEnumerator SendEmail()
    {
        // The send starts on the frame after the click.
        yield return null;
        // This local unitNo shadows the static field, so it holds the unit text from the layout's
        // child 3, not the value from SetUnitNumber.
        string mailFloorNo = null, apartmentName = null, unitNo = null;
        // Same lookup as OpenIndividualsLayouts; children 1, 2 and 3 of the layout hold the floor
        // label, apartment name and unit number. If nothing matches, all three stay null and the
        // body is just " \n".
        for (int i = 0; i <= floorPlanImagesChildCount - 2; i++)
        {
            if (floorPlanImagesParent.transform.GetChild(i).name == buttonParent)
            {
                floorPlanImagesParent.transform.GetChild(i).gameObject.SetActive(true);
                for (int b = 0; b < floorPlanImagesParent.transform.GetChild(i).GetChildCount(); b++)
                {
                    if (floorPlanImagesParent.transform.GetChild(i).GetChild(b).name == buttonName)
                    {
                        mailFloorNo = floorPlanImagesParent.transform.GetChild(i).GetChild(b).gameObject.transform.GetChild(1).gameObject.transform.GetComponent<Text>().text;
                        apartmentName = floorPlanImagesParent.transform.GetChild(i).GetChild(b).gameObject.transform.GetChild(2).gameObject.transform.GetComponent<Text>().text;
                        unitNo = floorPlanImagesParent.transform.GetChild(i).GetChild(b).gameObject.transform.GetChild(3).gameObject.transform.GetComponent<Text>().text;
                    }
                }
            }
        }
        var mail = new MailMessage();
        sendingText.gameObject.SetActive(true);
        // The successText steps are on-screen markers that show how far a send got.
        successText.text = "Success : 1";

        mail.From = new MailAddress("info@developer.example");
        successText.text = "Success : 2";
        // An empty or malformed address hides "sending" and ends the send.
        try
        {
            mail.To.Add(emailID.text);
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException)
        {
            sendingText.gameObject.SetActive(false);
            yield break;
        }
        successText.text = "Success : 3";
        mail.Subject = "Symphony Floor Plan Details";
        successText.text = "Success : 4";
        // Example: unit "12", floor "7th FLOOR" and name "Type A" give "12 7th FLOOR" on the first
        // line and "Type A" on the second.
        mail.Body = unitNo + " " + mailFloorNo + "\n" + apartmentName;
        Debug.Log("mail body" + mail.Body);
        successText.text = "Success : 5";
        successText.text = "Success : 6";
        successText.text = "Success : 7";
        // Spaces are removed so the name matches the image files. For example, "Type A 2" →
        // "TypeA2.jpg". buttonName itself stays as the click set it.
        string fileName = removeSpace(buttonName);
        Debug.LogWarning(buttonName);
        Attachment attachment;
        // Floor4, Floor28 and Floor29 have their own image folders in streaming assets, and every
        // other floor shares 5th_to_27th_Floor. Each branch waits for the copy, so the file exists
        // before Attachment opens it.
        if (buttonParent == "Floor4")
        {
            successText.text = "4th me aa gya";
            yield return StartCoroutine(PlaceImageInDataPath(Application.streamingAssetsPath + "/4th_Floor/" + fileName + ".jpg", fileName + ".jpg"));
            successText.text = "placed at datapath";
            attachment = new Attachment(Application.persistentDataPath + "/" + fileName + ".jpg");
            successText.text = "path bhi mil gya";
        }
        else if (buttonParent == "Floor28")
        {
            yield return StartCoroutine(PlaceImageInDataPath(Application.streamingAssetsPath + "/28th_Floor/" + fileName + ".jpg", fileName + ".jpg"));
            attachment = new Attachment(Application.persistentDataPath + "/" + fileName + ".jpg");
        }
        else if (buttonParent == "Floor29")
        {
            yield return StartCoroutine(PlaceImageInDataPath(Application.streamingAssetsPath + "/29th_Floor/" + fileName + ".jpg", fileName + ".jpg"));
            successText.text = "placed at datapath";
            attachment = new Attachment(Application.persistentDataPath + "/" + fileName + ".jpg");
            successText.text = "path bhi mil gya";
        }
        else
        {
            yield return StartCoroutine(PlaceImageInDataPath(Application.streamingAssetsPath + "/5th_to_27th_Floor/" + fileName + ".jpg", fileName + ".jpg"));
            attachment = new Attachment(Application.persistentDataPath + "/" + fileName + ".jpg");
        }


        Debug.Log(attachment);
        successText.text = "Success : 8";
        mail.Attachments.Add(attachment);
        successText.text = "Success : 9";

        // The host, port and password come from the static fields, so the deployment can change
        // them without touching this method.
        SmtpClient smtpServer = new SmtpClient(smtpHost);
        successText.text = "Success : 10";
        smtpServer.Port = smtpPort;
        successText.text = "Success : 11";
        smtpServer.Credentials = new NetworkCredential("info@developer.example", smtpPassword);
        successText.text = "Success : 12";
        smtpServer.EnableSsl = true;
        successText.text = "Success : 13";
        // ServicePointManager is process-wide, so this callback also applies to later TLS
        // connections from the app. It accepts a server certificate only when there are no policy
        // errors.
        ServicePointManager.ServerCertificateValidationCallback = delegate (
        object s,
        System.Security.Cryptography.X509Certificates.X509Certificate certificate,
        System.Security.Cryptography.X509Certificates.X509Chain chain,
    System.Net.Security.SslPolicyErrors sslPolicyErrors)
        { return sslPolicyErrors == SslPolicyErrors.None; };
        successText.text = "Success : 15";
        // Send is synchronous, so the frame blocks until the server answers. A refused or failed
        // send hides "sending" and ends the coroutine, leaving the temporary image for the next
        // send to overwrite. The mail and its attachment are disposed either way, which closes
        // the image file before it is deleted or written again.
        try
        {
            smtpServer.Send(mail);
        }
        catch (SmtpException)
        {
            sendingText.gameObject.SetActive(false);
            yield break;
        }
        finally
        {
            mail.Dispose();
            smtpServer.Dispose();
        }
        Debug.Log("success");
        successText.text = "Success ";
        // Only the copy in persistentDataPath is removed; the streaming asset stays in place.
        if (File.Exists(Application.persistentDataPath + "/" + fileName + ".jpg"))
        {
            File.Delete(Application.persistentDataPath + "/" + fileName + ".jpg");
        }
        sendingText.gameObject.SetActive(false);
        sentText.gameObject.SetActive(true);
        // The sent notice stays up briefly and then hides itself.
        StartCoroutine(HideSentNotice());
    }

    IEnumerator HideSentNotice()
    {
        // After 1.5 seconds both notices are hidden, which also covers a sending notice left on.
        yield return new WaitForSeconds(1.5f);
        sentText.gameObject.SetActive(false);
        sendingText.gameObject.SetActive(false);
    }

    IEnumerator PlaceImageInDataPath(string path, string attachmentName)
    {
        successText.text = "couritine chala";
        // Streaming assets are read through WWW because on some platforms, such as Android, they
        // sit inside the app package and cannot be opened with File APIs.
        WWW www = new WWW(path);
        // Polls once per frame and shows the progress as a value from 0 to 1.
        while (!www.isDone)
        {
            successText.text = www.progress.ToString();
            yield return null;
        }
        successText.text = "streming ka path mil gya";
        yield return www;
        successText.text = "File bhi download ho gyi";

        byte[] img = www.bytes;
        // The copy goes to the root of persistentDataPath under the attachment name, overwriting
        // any earlier file with that name.
        File.WriteAllBytes(Application.persistentDataPath + "/" + attachmentName, img);
        // The one-second wait after writing delays the caller, which resumes only when this
        // coroutine ends.
        yield return new WaitForSeconds(1f);
        successText.text = "write bhi ho gya";
    }
    string removeSpace(string str)
    {
        // Splits on single spaces, so runs of spaces or spaces at the ends give empty parts that
        // add nothing; " A  B " becomes "AB". Tabs and other whitespace are kept.
        string[] parts = str.Split(' ');
        str = string.Empty;
        for (int i = 0; i < parts.Length; i++)
        {
            str += parts[i];
        }
        return str;
    }
}
