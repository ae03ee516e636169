/*
 * Resets a gallery screen: both scroll views return to their start and only the first toggle under
 * galleryCircle is left on.
 */
using UnityEngine;

public class Amenities_Gallary_Reset : MonoBehaviour
{
    public GameObject gallery;
    public GameObject galleryCircle;
    public GameObject information;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ResetRect()
    {
        // 0 is the left end of a horizontal ScrollRect, 1 is the top of a vertical one.
        gallery.GetComponent<UnityEngine.UI.ScrollRect>().horizontalNormalizedPosition = 0;
        information.GetComponent<UnityEngine.UI.ScrollRect>().verticalNormalizedPosition = 1;
        // All toggles are cleared before the first child's is set, so at the end only that one is
        // on; galleryCircle needs at least one child or GetChild(0) throws.
        foreach(Transform item in galleryCircle.transform)
        {
            item.gameObject.GetComponentInChildren<UnityEngine.UI.Toggle>().isOn = false;
        }

        galleryCircle.transform.GetChild(0).GetComponentInChildren<UnityEngine.UI.Toggle>().isOn = true;
    }
}
