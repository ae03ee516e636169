using System;
using UnityEngine;

/// <summary>
/// This script is the assets handler for the Signature project.
/// </summary>

[Serializable]
public class SignatureAssets
{
    public GameObject floorPlanNumber;
    public GameObject[] numberOfImages;

}
