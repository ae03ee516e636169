/*
 * Holds a portrait home scene reference and two fonts; Start does nothing.
 */
using UnityEngine;

public class ReplaceFont : MonoBehaviour
{
    public HomeScenePotrait homeScenePotrait;
    public Font avenirLight, avenirMedium;

    void Start ()
    {
	}
}
