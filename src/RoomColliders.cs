/*
 * Serializable per-room data: room object, entry and exit boxes, return index, spawn pose.
 */
using UnityEngine;

[System.Serializable]
public class RoomColliders 
{
    public GameObject room;
    public BoxCollider entryCollider;
    public BoxCollider exitCollider;
    public int returnIndex;
    public Vector3 position;
    public Vector3 rotation;
}
