/*
 * Switches a gallery between collage views and a full-image view, for an interior set and an
 * exterior set. Each numbered click handler hides its collage, shows its close button and
 * full-image parent, and turns on only the panel at its own index: nine interior panels (0 to 8)
 * and ten exterior panels (0 to 9). The two close handlers reverse this for their own set, and
 * AllGalleryClose hides both full-image parents at once.
 */
using UnityEngine;

public class GalleryEnableDisableScript : MonoBehaviour {

    public GameObject interiorCollagePanel, exteriorCollagePanel, galleryFullImageParentInterior,
        galleryFullImageParentExterior;

    /// <summary>
    /// The loops index these arrays directly, so interiorPanels needs at least 9 elements and
    /// exteriorPanels at least 10, or the handlers throw IndexOutOfRangeException; elements past
    /// those counts are never touched.
    /// </summary>
    public GameObject[] interiorPanels = null;
    public GameObject[] exteriorPanels = null;
    public GameObject[] interiorTexts = null;
    public GameObject[] exteriorTexts = null;
    public GameObject interiorImageClose, exteriorImageClose;

    /// <summary>
    /// The loop walks all nine interior panels, turning on index 0 and turning off the rest, so the
    /// image shown before is hidden without tracking which one it was.
    /// </summary>
    public void InteriorImage0ButtonClick()
    {
        interiorImageClose.SetActive(true);
        interiorCollagePanel.SetActive(false);
        galleryFullImageParentInterior.SetActive(true);
        for (int i = 0; i < 9; i++)
        {
            if (i == 0)
            {
                interiorPanels[i].SetActive(true);
            }
            else
            {
                interiorPanels[i].SetActive(false);
            }
        }
    }

    public void InteriorImage1ButtonClick()
    {
        interiorImageClose.SetActive(true);
        interiorCollagePanel.SetActive(false);
        galleryFullImageParentInterior.SetActive(true);
        for (int i = 0; i < 9; i++)
        {
            if (i == 1)
            {
                interiorPanels[i].SetActive(true);
            }
            else
            {
                interiorPanels[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Same pattern for index 2; for example, after InteriorImage5ButtonClick this turns panel 5
    /// off and panel 2 on in one pass.
    /// </summary>
    public void InteriorImage2ButtonClick()
    {
        interiorImageClose.SetActive(true);
        interiorCollagePanel.SetActive(false);
        galleryFullImageParentInterior.SetActive(true);
        for (int i = 0; i < 9; i++)
        {
            if (i == 2)
            {
                interiorPanels[i].SetActive(true);
            }
            else
            {
                interiorPanels[i].SetActive(false);
            }
        }
    }

    public void InteriorImage3ButtonClick()
    {
        interiorImageClose.SetActive(true);
        interiorCollagePanel.SetActive(false);
        galleryFullImageParentInterior.SetActive(true);
        for (int i = 0; i < 9; i++)
        {
            if (i == 3)
            {
                interiorPanels[i].SetActive(true);
            }
            else
            {
                interiorPanels[i].SetActive(false);
            }
        }
    }

    public void InteriorImage4ButtonClick()
    {
        interiorImageClose.SetActive(true);
        interiorCollagePanel.SetActive(false);
        galleryFullImageParentInterior.SetActive(true);
        for (int i = 0; i < 9; i++)
        {
            if (i == 4)
            {
                interiorPanels[i].SetActive(true);
            }
            else
            {
                interiorPanels[i].SetActive(false);
            }
        }
    }

    public void InteriorImage5ButtonClick()
    {
        interiorImageClose.SetActive(true);
        interiorCollagePanel.SetActive(false);
        galleryFullImageParentInterior.SetActive(true);
        for (int i = 0; i < 9; i++)
        {
            if (i == 5)
            {
                interiorPanels[i].SetActive(true);
            }
            else
            {
                interiorPanels[i].SetActive(false);
            }
        }
    }

    public void InteriorImage6ButtonClick()
    {
        interiorImageClose.SetActive(true);
        interiorCollagePanel.SetActive(false);
        galleryFullImageParentInterior.SetActive(true);
        for (int i = 0; i < 9; i++)
        {
            if (i == 6)
            {
                interiorPanels[i].SetActive(true);
            }
            else
            {
                interiorPanels[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Index 7; like every interior handler it loops over exactly nine panels, so its bound stays
    /// at 9 while the exterior handlers use 10.
    /// </summary>
    public void InteriorImage7ButtonClick()
    {
        interiorImageClose.SetActive(true);
        interiorCollagePanel.SetActive(false);
        galleryFullImageParentInterior.SetActive(true);

        for (int i = 0; i < 9; i++)
        {
            if (i == 7)
            {
                interiorPanels[i].SetActive(true);
            }
            else
            {
                interiorPanels[i].SetActive(false);
            }
        }
    }

    public void InteriorImage8ButtonClick()
    {
        interiorImageClose.SetActive(true);
        interiorCollagePanel.SetActive(false);
        galleryFullImageParentInterior.SetActive(true);

        for (int i = 0; i < 9; i++)
        {
            if (i == 8)
            {
                interiorPanels[i].SetActive(true);
            }
            else
            {
                interiorPanels[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Exterior counterpart of the interior handlers; the loop walks ten panels, so indices 0 to 9
    /// can be reached.
    /// </summary>
    public void ExteriorImage0ButtonClick()
    {
        exteriorImageClose.SetActive(true);
        exteriorCollagePanel.SetActive(false);
        galleryFullImageParentExterior.SetActive(true);
        for (int i = 0; i < 10; i++)
        {
            if (i == 0)
            {
                exteriorPanels[i].SetActive(true);
            }
            else
            {
                exteriorPanels[i].SetActive(false);
            }
        }
    }

    public void ExteriorImage1ButtonClick()
    {
        exteriorImageClose.SetActive(true);
        exteriorCollagePanel.SetActive(false);
        galleryFullImageParentExterior.SetActive(true);
        for (int i = 0; i < 10; i++)
        {
            if (i == 1)
            {
                exteriorPanels[i].SetActive(true);
            }
            else
            {
                exteriorPanels[i].SetActive(false);
            }
        }
    }

    public void ExteriorImage2ButtonClick()
    {
        exteriorImageClose.SetActive(true);
        exteriorCollagePanel.SetActive(false);
        galleryFullImageParentExterior.SetActive(true);
        for (int i = 0; i < 10; i++)
        {
            if (i == 2)
            {
                exteriorPanels[i].SetActive(true);
            }
            else
            {
                exteriorPanels[i].SetActive(false);
            }
        }
    }

    public void ExteriorImage3ButtonClick()
    {
        exteriorImageClose.SetActive(true);
        exteriorCollagePanel.SetActive(false);
        galleryFullImageParentExterior.SetActive(true);
        for (int i = 0; i < 10; i++)
        {
            if (i == 3)
            {
                exteriorPanels[i].SetActive(true);
            }
            else
            {
                exteriorPanels[i].SetActive(false);
            }
        }
    }

    public void ExteriorImage4ButtonClick()
    {
        exteriorImageClose.SetActive(true);
        exteriorCollagePanel.SetActive(false);
        galleryFullImageParentExterior.SetActive(true);
        for (int i = 0; i < 10; i++)
        {
            if (i == 4)
            {
                exteriorPanels[i].SetActive(true);
            }
            else
            {
                exteriorPanels[i].SetActive(false);
            }
        }
    }

    public void ExteriorImage5ButtonClick()
    {
        exteriorImageClose.SetActive(true);
        exteriorCollagePanel.SetActive(false);
        galleryFullImageParentExterior.SetActive(true);
        for (int i = 0; i < 10; i++)
        {
            if (i == 5)
            {
                exteriorPanels[i].SetActive(true);
            }
            else
            {
                exteriorPanels[i].SetActive(false);
            }
        }
    }

    public void ExteriorImage6ButtonClick()
    {
        exteriorImageClose.SetActive(true);
        exteriorCollagePanel.SetActive(false);
        galleryFullImageParentExterior.SetActive(true);
        for (int i = 0; i < 10; i++)
        {
            if (i == 6)
            {
                exteriorPanels[i].SetActive(true);
            }
            else
            {
                exteriorPanels[i].SetActive(false);
            }
        }
    }

    public void ExteriorImage7ButtonClick()
    {
        exteriorImageClose.SetActive(true);
        exteriorCollagePanel.SetActive(false);
        galleryFullImageParentExterior.SetActive(true);
        for (int i = 0; i < 10; i++)
        {
            if (i == 7)
            {
                exteriorPanels[i].SetActive(true);
            }
            else
            {
                exteriorPanels[i].SetActive(false);
            }
        }
    }

    public void ExteriorImage8ButtonClick()
    {
        exteriorImageClose.SetActive(true);
        exteriorCollagePanel.SetActive(false);
        galleryFullImageParentExterior.SetActive(true);
        for (int i = 0; i < 10; i++)
        {
            if (i == 8)
            {
                exteriorPanels[i].SetActive(true);
            }
            else
            {
                exteriorPanels[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Highest exterior index; the interior handlers stop at 8 because their loop covers only nine
    /// panels.
    /// </summary>
    public void ExteriorImage9ButtonClick()
    {
        exteriorImageClose.SetActive(true);
        exteriorCollagePanel.SetActive(false);
        galleryFullImageParentExterior.SetActive(true);
        for (int i = 0; i < 10; i++)
        {
            if (i == 9)
            {
                exteriorPanels[i].SetActive(true);
            }
            else
            {
                exteriorPanels[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Restores the interior collage and hides the close button, the full-image parent and every
    /// interior panel, so the next image click starts with all panels off.
    /// </summary>
    public void InteriorGalleryClose()
    {
        interiorImageClose.SetActive(false);
        interiorCollagePanel.SetActive(true);
        galleryFullImageParentInterior.SetActive(false);

        for (int i = 0; i < 9; i++)
        {
            interiorPanels[i].SetActive(false);
            
        }
    }

    /// <summary>
    /// Exterior counterpart of InteriorGalleryClose, covering all ten exterior panels.
    /// </summary>
    public void ExteriorGalleryClose()
    {
        exteriorImageClose.SetActive(false);
        exteriorCollagePanel.SetActive(true);
        galleryFullImageParentExterior.SetActive(false);

        for (int i = 0; i < 10; i++)
        {
            exteriorPanels[i].SetActive(false);
            
        }
    }

    /// <summary>
    /// Hides only the two full-image parents; close buttons, collage panels and the single image
    /// panels keep their state, so reopening a parent shows whichever panel was last on.
    /// </summary>
    public void AllGalleryClose()
    {
        galleryFullImageParentExterior.SetActive(false);
        galleryFullImageParentInterior.SetActive(false);
    }



}
