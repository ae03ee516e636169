using System;
using UnityEngine;
/// <summary>
/// This script is the assets handler for the Monogram project.
/// </summary>

[Serializable]
public class MonogramBHKDetails
{
    public GameObject bhknum;
    public GameObject[] numberOfImages;
}
