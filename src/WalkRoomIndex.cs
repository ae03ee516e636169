using UnityEngine;

/// <summary>
/// This is for the collider to collide between walk mode to virtual mode entry to enter the virtual tour.
/// </summary>
public class WalkRoomIndex : MonoBehaviour
{
    public int index;
    public static bool isEntryActivated;
    /// <summary>
    /// Fires for any collider that enters, but only an object tagged Entry reacts. index should be
    /// the 0-based roomColliders slot that EntryActivated opens.
    /// </summary>
    private void OnTriggerEnter()
    {
        if (gameObject.tag == "Entry")
        {
            Debug.Log(isEntryActivated);
            isEntryActivated = true;
            WalkModeToVirtualMode.index = index;
            WalkModeToVirtualMode.entry = true;
           
        }
    }
}
