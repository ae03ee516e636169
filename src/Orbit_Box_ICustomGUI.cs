/*
 * Contract pairing a render call with a name, header name and Unity texture icon.
 */
using UnityEngine;

public interface Orbit_Box_ICustomGUI
{
    string GetName();
    string GetHeaderName();

    Texture2D GetIcon();

    void Render();
}
