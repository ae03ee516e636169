using System;
using UnityEngine;

/// <summary>
/// This script is the assets handler for the Autograph project.
/// </summary>

[Serializable]
public class AutographAssets
{
    public bool interactableFloor;
    public GameObject floorNum;
    public GameObject bhkNumerPanel;
    /// <summary>
    /// One entry per BHK type, each holding its images.
    /// </summary>
    public AutographBHKDetails[] bhkNum;
}

[Serializable]
public class AutographBHKDetails
{
    public GameObject bhknum;
    public GameObject[] numberOfImages;
}
