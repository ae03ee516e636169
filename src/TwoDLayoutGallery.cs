using UnityEngine;
using UnityEngine.UI.Extensions;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Toggles the previous and next arrows to match the current page of the child
/// HorizontalScrollSnap.
/// </summary>
public class TwoDLayoutGallery : MonoBehaviour
{


    public GameObject ScrollParent;
    public GameObject nextButton;
    public GameObject preButton;

    // Start is called before the first frame update
    void Start()
    {

    }
    private void OnEnable()
    {
        preButton.SetActive(false);
    }
    /// <summary>
    /// Returns the gallery to its first page; the arrow state is set directly so it is right before
    /// the next Update runs.
    /// </summary>
    public void ResetContent()
    {
        ScrollParent.GetComponentInChildren<HorizontalScrollSnap>().CurrentPage = 0;
        preButton.SetActive(false);

        if (ScrollParent.GetComponentInChildren<ScrollRect>() != null)
        {
            ScrollParent.GetComponentInChildren<ScrollRect>().horizontalNormalizedPosition = 0;
            preButton.SetActive(false);
            nextButton.SetActive(true);
        }
    }
    public void ResetContentVertical()
    {
        ScrollParent.GetComponentInChildren<ScrollRect>().verticalNormalizedPosition = 1;
    }

    // Update is called once per frame
    void Update()
    {
        // The page count is the child count of the scroll content, two levels below the
        // ScrollRect; for 5 images the last page index is 4. A single-image gallery matches this
        // first branch, and being also on page 0 it shows neither arrow.
        if (ScrollParent.GetComponentInChildren<ScrollRect>().transform.GetChild(0).transform.GetChild(0).transform.childCount - 1 == ScrollParent.GetComponentInChildren<HorizontalScrollSnap>().CurrentPage)
        {
            preButton.SetActive(ScrollParent.GetComponentInChildren<HorizontalScrollSnap>().CurrentPage > 0);
            nextButton.SetActive(false);
        }
        else if (ScrollParent.GetComponentInChildren<HorizontalScrollSnap>().CurrentPage == 0)
        {
            nextButton.SetActive(true);
            preButton.SetActive(false);
        }
        else
        {
            nextButton.SetActive(true);
            preButton.SetActive(true);
        }
    }


}
