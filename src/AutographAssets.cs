using System;
using UnityEngine;

/// <summary>
/// This script is the assets handler for the Autograph project.
/// </summary>

[Serializable]
public class AutographBHKDetails
{
    public GameObject bhknum;
    public GameObject[] numberOfImages;
}
