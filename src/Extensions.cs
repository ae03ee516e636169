/*
 * Sets only the alpha of an Image's color and keeps its RGB; a null Image is left alone.
 */
using UnityEngine;
using UnityEngine.UI;
public static class Extensions
{
    public static void SetTransparency(this Image img, float transparency)
    {
        if (img != null)
        {
            // Color is a struct, so it is copied, changed and assigned back; img.color.a cannot be
            // assigned directly.
            Color color = img.color;
            color.a = transparency;
            img.color = color;
        }
    }
}
