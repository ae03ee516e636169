using UnityEngine;
using UnityEngine.UI.Extensions;

/// <summary>
/// Turns the KGF touch panel off when a touch starts near the bottom or right edge, so the vertical
/// scroll there gets the touch.
/// </summary>
public class KgfSliderPan : MonoBehaviour
{
    private Vector2 firstPos;
    public GameObject kgfTouch;

    // Update is called once per frame
    void Update()
    {
        //Disable Kgf scroll touch panel while using the script. Used in in gallery scenes to show vertical scroll.
        if (Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                firstPos = new Vector2(touch.position.x, touch.position.y);
                // The bottom-edge test uses Screen.height and the right-edge test Screen.width. On a
                // 1920x1080 screen, touches below y=108 or right of x=1728 turn the panel off.
                if (firstPos.y < Screen.height * 0.1f || firstPos.x > Screen.width * 0.9f)
                {
                    kgfTouch.SetActive(false);
                }
                else
                {
                    kgfTouch.SetActive(true);
                }
                
            }
        }
    }
}
