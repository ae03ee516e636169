using UnityEngine;
using UnityEngine.UI;

//This class is to walk to virtual mode.
public class WalkModeToVirtualMode : MonoBehaviour
{
    public WalkModeTouch walkMode;

    [Header("UI Elements")]
    public Button virtualTourButton;
    
    [Header("Room Elements")]
    //Refrence of Room Elements, where the player can exit through a certain room to switch mode
    public RoomColliders[] roomColliders;

    public static bool entry;
    public static int index;
    public static bool goToVirtualMode;

    public static bool backButtonAndroidFromWalk;

    /// <summary>
    /// -1 means no room is selected, which sends the player to the starting spawn.
    /// </summary>
    private void OnEnable()
    {
        index = -1;
    }
    /// <summary>
    /// Both flags are static one-shots. Each is cleared before its handler runs, so it acts once
    /// per set.
    /// </summary>
    private void Update()
    {
        Debug.Log(index);
        if (VirtualTourToWalkMode.goToWalkMode) //When a Virtual tour index button is clicked from the hotspot.
        {
            VirtualTourToWalkMode.goToWalkMode = false;
            
            GoToWalkModeRoom();
        }

        if (WalkRoomIndex.isEntryActivated)//When the Player collides to the entry point, this function is called to deactivate roomcolliders box so that the player can't switch to the virtual tour.
        {
            WalkRoomIndex.isEntryActivated = false;
            
            EntryActivated();
        }
    }

    /// <summary>
    /// When the player goes to Walk Mode from the virtual mode.
    /// The room index is saved to go to the certain walk room in walk mode.
    /// </summary>
    public void GoToWalkModeRoom()
    {
        // VirtualTourModeTouch.Index is 1-based: 0 gives the starting spawn, and 3 gives
        // roomColliders[2]. It must not exceed roomColliders.Length. Only PlayerTouch is moved.
        index = VirtualTourModeTouch.Index - 1;
        if (index == -1) //When the goenable condition is true through virtual mode.
        {
            walkMode.PlayerTouch.transform.position = walkMode.Position[0];
            walkMode.PlayerTouch.transform.rotation = Quaternion.Euler(walkMode.Rotation[0]);
            NonTriggerReset();
        }
        else
        {
            walkMode.PlayerTouch.transform.position = roomColliders[index].position;
            walkMode.PlayerTouch.transform.rotation = Quaternion.Euler(roomColliders[index].rotation);

            #region Disable All Rooms
            // Every room is hidden, then only the target room is shown. Its entry is turned off so
            // the player is not sent back at once, and its exit is turned on.
            for (int i = 0; i < roomColliders.Length; i++)
            {
                roomColliders[i].room.SetActive(false);
            }
            #endregion
            roomColliders[index].room.SetActive(true);
            roomColliders[index].entryCollider.gameObject.SetActive(false);
            roomColliders[index].exitCollider.gameObject.SetActive(true);
        }
    }

    //When the player collides with the box colliders, the player would get to switch to the virtual mode from the collided position, collided rooms get disabled and exits would get enabled to switch back to the walk mode through door only.
    public void EntryActivated()
    {
        #region Disable All Rooms
        for (int i = 0; i < roomColliders.Length; i++)
        {
            roomColliders[i].room.SetActive(false);
        }
        #endregion
        roomColliders[index].room.SetActive(true);
        roomColliders[index].entryCollider.gameObject.SetActive(false);
        roomColliders[index].exitCollider.gameObject.SetActive(true);
    }

    //On Trigger Enter when the player exits through the door, it switches back to the walk mode where it was found
    //at first until the player goes through the new door or any other exit.
    private void OnTriggerEnter(Collider c)
    {
        if (c.gameObject.tag == "Exit")
        {
            NonTriggerReset();
        }
    }

    //Every time the player gets spawned, rooms, entries are enabled and exits are disabled.
    public void NonTriggerReset()
    {
        // Swaps the current room for its returnIndex before everything is reset. This step is
        // skipped for -1, which has no room.
        if (index != -1)
        {
            index = roomColliders[index].returnIndex;
        }
        for (int i = 0; i < roomColliders.Length; i++)
        {
            roomColliders[i].room.SetActive(true);
            roomColliders[i].entryCollider.gameObject.SetActive(true);
            roomColliders[i].exitCollider.gameObject.SetActive(false);
        }
    }
    public static int counter=1;
    public void GoToVirtualTour()
    {
        // counter is static, so this runs only on the first call in a session.
        if(counter == 1) //This wonk is only for Walk Free Floor Plans Direct Virtual Tour, it is called only in walkFreefirstvirtualTour instruction video.
        {
            WalkInstruction.directVirtualTour = true;
            Debug.Log("instruction vala h"+ WalkInstruction.directVirtualTour);
            counter++;
        }
        
        // Runs the button's click listeners, then sets the flags.
        virtualTourButton.onClick.Invoke();
        backButtonAndroidFromWalk = true;
        goToVirtualMode = true;
    }
}
