using System;
using UnityEngine;
/// <summary>
/// This script is the assets handler for the Monogram project.
/// </summary>

[Serializable]
public class MonoGramAssets
{
    public bool interactableFloor;
    public GameObject floorNum;
    public GameObject bhkNumerPanel;
    public MonogramBHKDetails[] bhkNum;
}

[Serializable]
public class MonogramBHKDetails
{
    public GameObject bhknum;
    public GameObject[] numberOfImages;
}
