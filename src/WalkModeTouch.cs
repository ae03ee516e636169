/*
 * Sets up and drives walk mode. Start picks a skybox and cutout placement from CRMUI.floorNumber;
 * OnEnable activates the touch or keyboard player by platform and, depending on how many spawn
 * points are set, either places the player at the single spawn or only shows the walk controls.
 * Update mirrors VirtualTourToWalkMode.walkCanvasDisable onto WalkCanvas and turns the static
 * isWalkIconClicked flag into a GoToSpawnPosition call, which writes WalkModeToVirtualMode.index
 * and WalkRoomIndex.isEntryActivated for that class to act on. The first spawn shows instructions
 * with a 15-second timer ending in ClickWalkInstruction; later spawns fade in from an opaque
 * fader.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

//This Class is for Walk Mode Touch.
public class WalkModeTouch : MonoBehaviour
{
    [Header("Player")]
    //Player Reference
    public Transform PlayerTouch;
    /// <summary>
    /// Both player rigs get the same spawn pose in OnEnable and GoToSpawnPosition, while OnEnable
    /// decides which of the two is active.
    /// </summary>
    public Transform PlayerKeyboard;

    [Header("Walk Mode")]
    //Refrence for UI game objects-MiniMap, Left Joystick and Instructions
    public GameObject WalkCanvas;
    /// <summary>
    /// Joysticks are shown for touch input (touch standalone or Android) and hidden for standalone
    /// keyboard and mouse, a rule repeated wherever the controls are revealed.
    /// </summary>
    public GameObject leftJoystick;
    public GameObject rightJoystick;
    public GameObject walkInstructionParent;
    //Refrence of Fixed Assests like wall, ceilings etc game objects.
    public GameObject fixedAssets;
    public GameObject wallCapFirstFloor;
    public GameObject wallCapGroundFloor;
    public GameObject ceilingCapFirstFloor;
    public GameObject ceilingCapGroundFloor;
    public GameObject views;

    //Refrence for SkyBoxView - First and Ground floor scenario
    public Material[] skyBoxView;
    public GameObject WalkHotspots, GlowIcon;
    /// <summary>
    /// Alpha used by FadeIn. Because it is a field, a second fade started while one is running
    /// resets it to 1, and both loops then lower the same value.
    /// </summary>
    private float FadeValue = 1;
    public static bool isWalkIconClicked;
    /// <summary>
    /// Per-instance toggle counter for ShowHotspot. Starting at 1 makes the first call produce an
    /// even value, so the first press shows the hotspots.
    /// </summary>
    int counter = 1;

    [Header("Miscellaneous Buttons")]
    public GameObject InteractiveButtonAndroid;
    public GameObject SettingsButtonAndroid;
    public Image fader;
    [HideInInspector]
    public GameObject homeSceneButtonParent;
    /// <summary>
    /// Static, so it keeps its value when this component is disabled or recreated. Once it is
    /// non-zero, spawns skip the instruction panel and fade in instead. ShowHotspot also raises it.
    /// </summary>
    public static int walkCounter = 0;
    /// <summary>
    /// Static guard so ShowHotspot's teleport setup runs only on its first call.
    /// </summary>
    public static int newWalkCounter = 0;

    [Header("Spawn Points")]
    //Refrence represents Position and Rotation of each room - All the room colliders where the player would spawn are listed here.
    public Vector3[] Position;
    /// <summary>
    /// Position, Rotation and ind are read with the same index, so they need equal lengths.
    /// OnEnable branches on Position.Length: one entry spawns the player, more than one only shows
    /// the controls, and zero does neither.
    /// </summary>
    public Vector3[] Rotation;

    //Refrence represents Virtual tour Index to compare - All the room colliders are in range otherwise where it is not in range, is starts from 1.
    public int[] ind;

    /// <summary>
    /// onTimer is raised by SetTimer after 15 seconds. isGoClicked is set only in
    /// ClickWalkInstruction and never cleared in this class, so the automatic dismissal in Update
    /// happens at most once per component.
    /// </summary>
    private bool onTimer = false;
    private bool isGoClicked = false;

    public GameObject cutoutCollider,cutoutView;

    /// <summary>
    /// Runs once per component, not on each enable. Floors 4–7 use skybox 0 with the cutout on, and
    /// each later group of four floors uses the next material with the cutout off (8–11 → 1 up to
    /// 24–27 → 5), while floors 28–29 use 6. An unmatched floor string changes nothing, and
    /// skyBoxView needs seven entries to cover every branch.
    /// </summary>
    void Start()
    {
        if (CRMUI.floorNumber == "Floor4" ||
            CRMUI.floorNumber == "Floor5" ||
            CRMUI.floorNumber == "Floor6" ||
            CRMUI.floorNumber == "Floor7")//Condition for the Walkmode first floor, Ground floor and Cutout Positions
        {
            if (CRMUI.floorNumber == "Floor5")
            {
                // The cutout drops one unit per floor above 4: Floor5 → -1, Floor6 → -2, Floor7 →
                // -3. Floor4 keeps whatever local position the scene gives it.
                cutoutView.transform.localPosition = new Vector3(0, -1f, 0);
            }
            else if (CRMUI.floorNumber == "Floor6")
            {
                cutoutView.transform.localPosition = new Vector3(0, -2f, 0);
            }
            else if (CRMUI.floorNumber == "Floor7")
            {
                cutoutView.transform.localPosition = new Vector3(0, -3f, 0);
            }
            cutoutCollider.SetActive(true);
            cutoutView.SetActive(true);
            Debug.Log("5th floor view enable");
            PlayerTouch.GetChild(0).GetComponent<Skybox>().material = skyBoxView[0];
        }
        else if (CRMUI.floorNumber == "Floor8" ||
           CRMUI.floorNumber == "Floor9" ||
           CRMUI.floorNumber == "Floor10" ||
           CRMUI.floorNumber == "Floor11")//Condition for the skybox on Walkmode first floor
        {
            cutoutCollider.SetActive(false);
            cutoutView.SetActive(false);
            PlayerTouch.GetChild(0).GetComponent<Skybox>().material = skyBoxView[1];
        }
        else if (CRMUI.floorNumber == "Floor12" ||
          CRMUI.floorNumber == "Floor13" ||
          CRMUI.floorNumber == "Floor14" ||
          CRMUI.floorNumber == "Floor15")//Condition for the skybox on Walkmode first floor
        {
            cutoutCollider.SetActive(false);
            cutoutView.SetActive(false);
            PlayerTouch.GetChild(0).GetComponent<Skybox>().material = skyBoxView[2];
        }
        else if (CRMUI.floorNumber == "Floor16" ||
         CRMUI.floorNumber == "Floor17" ||
         CRMUI.floorNumber == "Floor18" ||
         CRMUI.floorNumber == "Floor19")//Condition for the skybox on Walkmode first floor
        {
            cutoutCollider.SetActive(false);
            cutoutView.SetActive(false);
            PlayerTouch.GetChild(0).GetComponent<Skybox>().material = skyBoxView[3];
        }
        else if (CRMUI.floorNumber == "Floor20" ||
          CRMUI.floorNumber == "Floor21" ||
          CRMUI.floorNumber == "Floor22" ||
          CRMUI.floorNumber == "Floor23")//Condition for the skybox on Walkmode first floor
        {
            cutoutCollider.SetActive(false);
            cutoutView.SetActive(false);
            PlayerTouch.GetChild(0).GetComponent<Skybox>().material = skyBoxView[4];
        }
        else if (CRMUI.floorNumber == "Floor24" ||
          CRMUI.floorNumber == "Floor25" ||
          CRMUI.floorNumber == "Floor26" ||
          CRMUI.floorNumber == "Floor27")//Condition for the skybox on Walkmode first floor
        {
            cutoutCollider.SetActive(false);
            cutoutView.SetActive(false);
            PlayerTouch.GetChild(0).GetComponent<Skybox>().material = skyBoxView[5];
        }
        else if (CRMUI.floorNumber == "Floor28" ||
           CRMUI.floorNumber == "Floor29")//Condition for the skybox on Walkmode first floor
        {
            cutoutCollider.SetActive(false);
            cutoutView.SetActive(false);
            PlayerTouch.GetChild(0).GetComponent<Skybox>().material = skyBoxView[6];
        }
    }
    /// <summary>
    /// Fixed Assets Walk Mode Settings.
    /// </summary>
    private void OnEnable()
    {
        fixedAssets.SetActive(true);
        // If neither the platform flag nor the input flag matches, both players keep their
        // previous active state.
        if (SwitchPlatform.standAlone)
        {
            if (HomeScene.isTouch)
            {
                PlayerTouch.gameObject.SetActive(true);
                PlayerKeyboard.gameObject.SetActive(false);
            }
            else if (HomeScene.isKeyBoardMouse)
            {
                PlayerKeyboard.gameObject.SetActive(true);
                PlayerTouch.gameObject.SetActive(false);
            }
        }
        else if (SwitchPlatform.android)
        {
            PlayerTouch.gameObject.SetActive(true);
            PlayerKeyboard.gameObject.SetActive(false);
        }
        wallCapFirstFloor.SetActive(false);
        wallCapGroundFloor.SetActive(false);
        ceilingCapFirstFloor.SetActive(true);
        ceilingCapGroundFloor.SetActive(true);
        views.SetActive(true);

        if (Position.Length == 1)//When the walk icon on minimap is clicked.
        {
            PlayerTouch.position = Position[0];
            PlayerTouch.rotation = Quaternion.Euler(Rotation[0]);
            PlayerKeyboard.position = Position[0];
            PlayerKeyboard.rotation = Quaternion.Euler(Rotation[0]);
            WalkCanvas.SetActive(true);

            // The first walk entry of the session shows the instruction panel and a 15-second
            // timer; later entries go straight to the fade-in and controls.
            if (walkCounter == 0)//Walk Mode Garbage UI Buttons
            {
                walkInstructionParent.SetActive(true);
                // Started by name so ClickWalkInstruction can stop it with
                // StopCoroutine("SetTimer"), since the string overload only stops coroutines
                // started by string.
                StartCoroutine("SetTimer");
                walkCounter = walkCounter + 1;
            }
            else
            {
                // The fader starts fully opaque, and FadeIn clears it over about 1.5 seconds.
                fader.SetTransparency(1f);
                fader.gameObject.SetActive(true);
                StartCoroutine(FadeIn(fader));
                InteractiveButtonAndroid.SetActive(true);
                SettingsButtonAndroid.SetActive(true);

                if (SwitchPlatform.standAlone)
                {
                    if (HomeScene.isTouch)
                    {
                        leftJoystick.SetActive(true);
                        rightJoystick.SetActive(true);
                    }
                    else if (HomeScene.isKeyBoardMouse)
                    {
                        leftJoystick.SetActive(false);
                        rightJoystick.SetActive(false);
                    }
                }
                else if (SwitchPlatform.android)
                {
                    leftJoystick.SetActive(true);
                    rightJoystick.SetActive(true);
                }
                walkInstructionParent.transform.localScale = new Vector3(0, 0, 0);
                walkInstructionParent.SetActive(false);
            }
        }
        else if (Position.Length > 1)//When the virtual tour index is clicked from the UI.
        {
            // This branch does not move either player. It only shows the canvas, joysticks and
            // interactive button, with the settings button hidden.
            WalkCanvas.SetActive(true);
            if (SwitchPlatform.standAlone)
            {
                if (HomeScene.isTouch)
                {
                    leftJoystick.SetActive(true);
                    rightJoystick.SetActive(true);
                }
                else if (HomeScene.isKeyBoardMouse)
                {
                    leftJoystick.SetActive(false);
                    rightJoystick.SetActive(false);
                }
            }
            else if (SwitchPlatform.android)
            {
                leftJoystick.SetActive(true);
                rightJoystick.SetActive(true);
            }
            InteractiveButtonAndroid.SetActive(true);
            SettingsButtonAndroid.SetActive(false);
        }
    }

    /// <summary>
    /// Update is used to spawn the player to a certain position.
    /// </summary>
    void Update()
    {
        Debug.Log(CRMUI.floorNumber);

        //For switch mode purpose. To disable the walk minimap while in virtual mode and vice versa.
        if (VirtualTourToWalkMode.walkCanvasDisable == false)
        {
            // WalkCanvas is forced to match walkCanvasDisable every frame (false hides it, true
            // shows it), so any SetActive on WalkCanvas in OnEnable or GoToSpawnPosition lasts
            // only until the next frame.
            WalkCanvas.SetActive(false);
        }
        else if (VirtualTourToWalkMode.walkCanvasDisable == true)
        {
            WalkCanvas.SetActive(true);
        }

        Debug.Log("onenable walkCanvasDisable " + VirtualTourToWalkMode.walkCanvasDisable);

        //Walk to a certain pos
        if (isWalkIconClicked)
        {
            // Reads the static Index, which must be within ind, Position and Rotation. Clearing
            // the flag afterwards makes each click spawn once.
            GoToSpawnPosition(Index);
            isWalkIconClicked = false;
        }

        if (onTimer && !isGoClicked) 
        {
            // Dismisses the instruction panel automatically when the 15-second timer ends before
            // ClickWalkInstruction has been called.
            ClickWalkInstruction();
            onTimer = false;
        }
    }

    //Index here represents the virtual tour index.In case of ind[0], it is -1 so that the fade effect doesn't come for the first floor.
    public static int Index = 0;
    public void GoToSpawnPosition(int index)
    {
        // Converts the tour index to a roomColliders index: an ind value of 3 gives room 2, and 0
        // gives -1, the starting area with no room to enter. A non-negative result raises
        // isEntryActivated, which WalkModeToVirtualMode.Update consumes by calling EntryActivated
        // to show only that room with its exit active.
        WalkModeToVirtualMode.index = ind[index] - 1;
        if (WalkModeToVirtualMode.index == -1)//this is for custom virtual tour index make it -1, this refers to Starting one.
        {
            WalkRoomIndex.isEntryActivated = false;
        }
        else
        {
            WalkRoomIndex.isEntryActivated = true;
            WalkModeToVirtualMode.entry = true;
        }
        // Setting walkCanvasDisable to false makes Update hide WalkCanvas from the next frame on.
        VirtualTourToWalkMode.walkCanvasDisable = false;
        // Both rigs are moved so whichever one is active lands on the spawn.
        PlayerTouch.position = Position[index];
        PlayerTouch.rotation = Quaternion.Euler(Rotation[index]);
        PlayerKeyboard.position = Position[index];
        PlayerKeyboard.rotation = Quaternion.Euler(Rotation[index]);

        WalkCanvas.SetActive(false);
        // Same first-time/fade split as OnEnable, except that the else branch here leaves the
        // instruction panel as it is.
        if (walkCounter == 0)
        {
            walkInstructionParent.SetActive(true);
            StartCoroutine("SetTimer");
            walkCounter = walkCounter + 1;
        }
        else
        {
            fader.SetTransparency(1f);
            fader.gameObject.SetActive(true);
            StartCoroutine(FadeIn(fader));
            InteractiveButtonAndroid.SetActive(true);
            SettingsButtonAndroid.SetActive(true);
            if (SwitchPlatform.standAlone)
            {
                if (HomeScene.isTouch)
                {
                    leftJoystick.SetActive(true);
                    rightJoystick.SetActive(true);
                }
                else if (HomeScene.isKeyBoardMouse)
                {
                    leftJoystick.SetActive(false);
                    rightJoystick.SetActive(false);
                }
            }
            else if (SwitchPlatform.android)
            {
                leftJoystick.SetActive(true);
                rightJoystick.SetActive(true);
            }
        }

    }


    /// <summary>
    /// Ends the instruction phase. It marks Go as clicked so Update's timer check cannot call it
    /// again, stops the pending timer, starts the fade and reveals the controls.
    /// </summary>
    public void ClickWalkInstruction()
    {
        isGoClicked = true;
        StopCoroutine("SetTimer");

        fader.SetTransparency(1f);
        fader.gameObject.SetActive(true);
        StartCoroutine(FadeIn(fader));
        InteractiveButtonAndroid.SetActive(true);
        SettingsButtonAndroid.SetActive(true);
        walkInstructionParent.transform.localScale = new Vector3(0, 0, 0);
        walkInstructionParent.SetActive(false);
        // Joysticks are switched on unconditionally, then the platform check below turns them off
        // again for standalone keyboard and mouse.
        leftJoystick.SetActive(true);
        rightJoystick.SetActive(true);
        if (SwitchPlatform.standAlone)
        {
            if (HomeScene.isTouch)
            {
                leftJoystick.SetActive(true);
                rightJoystick.SetActive(true);
            }
            else if (HomeScene.isKeyBoardMouse)
            {
                leftJoystick.SetActive(false);
                rightJoystick.SetActive(false);
            }
        }
        else if (SwitchPlatform.android)
        {
            leftJoystick.SetActive(true);
            rightJoystick.SetActive(true);
        }
    }

    public void ScaleMinimap()
    {
        Debug.Log("Open Map!!");
    }

    public void CloseMinimap()
    {
        // Setting Time.timeScale to 1 resumes scaled time, which also drives the WaitForSeconds in
        // SetTimer and the deltaTime-based fade.
        Time.timeScale = 1;
    }

     /// <summary>
     /// Lowers alpha by deltaTime/1.5 each frame, so from 1 it reaches 0.01 after about 1.49
     /// seconds. It then hides the fader field rather than img; every call here passes fader, so
     /// they are the same object.
     /// </summary>
     IEnumerator FadeIn(Image img)
    {
        FadeValue = 1;
        while (FadeValue > 0.01f)
        {
            FadeValue -= Time.deltaTime / 1.5f;
            img.SetTransparency(FadeValue);
            yield return null;
        }
        fader.gameObject.SetActive(false);
        FadeValue = 1;
    }
    IEnumerator SetTimer()
    {
        // Uses scaled time, so with Time.timeScale at 0 the 15 seconds do not elapse.
        yield return new WaitForSeconds(15f);
        onTimer = true;
    }
    public void ShowHotspot()
    {
        // The first call ever raises WalkInstruction.teleport and walkCounter, so later spawns
        // skip the instruction panel.
        if(newWalkCounter == 0)
        {
            newWalkCounter++;
            WalkInstruction.teleport = true;
            walkCounter++;
        }
        // Parity toggle: a call that makes counter even shows the hotspots and glow icon, and the
        // next call hides them.
        counter++;
        if (counter % 2 == 0)
        {
            WalkHotspots.SetActive(true);
            GlowIcon.SetActive(true);
        }
        else
        {
            WalkHotspots.SetActive(false);
            GlowIcon.SetActive(false);
        }
    }
    private void OnDisable()
    {
        // Start does not run again on re-enable, so after a disable the cutout stays off unless
        // something else turns it back on.
        cutoutView.SetActive(false);
        cutoutCollider.SetActive(false);
    }
}
