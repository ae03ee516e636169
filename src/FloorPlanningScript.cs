/*
 * Drives a floor-plan browser with two layers of pages: a category page (one-bedroom, two-bedroom,
 * three-bedroom or studio) inside floorPlanPanels, and a unit-type page inside floorPlanSubPanels.
 * Each click handler turns on one page of its layer and turns off the others, so each layer acts
 * like a radio group. Close handlers either step back one layer or leave the browser, returning to
 * the unit-types list or to nothing. The three-bedroom types also have a level 1 / level 2 switch,
 * with a plain and a filled button for each level marking which plan is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class FloorPlanningScript : MonoBehaviour {

    /// <summary>
    /// Four category pages followed by ten unit-type pages; the type handlers below leave at most
    /// one of the ten active.
    /// </summary>
    public GameObject oneBedFloorPlan, twoBedFloorPlan, threeBedFloorPlan, studioFloorPlan,
    oneBedTypeA, oneBedTypeB, oneBedTypeC, oneBedTypeD,
    twoBedTypeA, twoBedTypeB,
    threeBedTypeA, threeBedTypeB,
    studioTypeA, studioTypeB;

    /// <summary>
    /// Containers, the unit-types list, the two-level plans for three-bedroom types A and B, and
    /// for each level a filled button shown when that level is current and a plain one shown when
    /// it is not.
    /// </summary>
    public GameObject floorPlanPanels, floorPlanSubPanels, unitTypesPanel,
    threeTypeAL1, threeTypeAL2, threeTypeBL1, threeTypeBL2,
    typeALevel1FilledButton, typeALevel2FilledButton, typeALevel1Button, typeALevel2Button,
    typeBLevel1ButtonFilled, typeBLevel2ButtonFilled, typeBLevel1Button, typeBLevel2Button;
    
    /// <summary>
    /// Opening a category hides the unit-types list and shows only the matching category page; the
    /// other three category handlers follow the same pattern, each leaving a different page on.
    /// </summary>
    public void OnOneBedroomFloorPlanClick()
    {
        floorPlanPanels.SetActive(true);
        unitTypesPanel.SetActive(false);
        oneBedFloorPlan.SetActive(true);
        twoBedFloorPlan.SetActive(false);
        threeBedFloorPlan.SetActive(false);
        studioFloorPlan.SetActive(false);
    }

    public void OnTwoBedroomFloorPlanClick()
    {
        floorPlanPanels.SetActive(true);
        unitTypesPanel.SetActive(false);
        oneBedFloorPlan.SetActive(false);
        twoBedFloorPlan.SetActive(true);
        threeBedFloorPlan.SetActive(false);
        studioFloorPlan.SetActive(false);
    }

    public void OnThreeBedroomFloorPlanClick()
    {
        floorPlanPanels.SetActive(true);
        unitTypesPanel.SetActive(false);
        oneBedFloorPlan.SetActive(false);
        twoBedFloorPlan.SetActive(false);
        threeBedFloorPlan.SetActive(true);
        studioFloorPlan.SetActive(false);
    }

    public void OnStudioFloorPlanClick()
    {
        floorPlanPanels.SetActive(true);
        unitTypesPanel.SetActive(false);
        oneBedFloorPlan.SetActive(false);
        twoBedFloorPlan.SetActive(false);
        threeBedFloorPlan.SetActive(false);
        studioFloorPlan.SetActive(true);
    }

    /// <summary>
    /// Every type handler sets all ten type pages, so the type open before is hidden whatever its
    /// category; for example, choosing two-bedroom type B after one-bedroom type C leaves only
    /// twoBedTypeB on. The category page is left as it was.
    /// </summary>
    public void OnOneBedroomTypeAClick()
    {
        floorPlanSubPanels.SetActive(true);
        oneBedTypeA.SetActive(true);
        oneBedTypeB.SetActive(false);
        oneBedTypeC.SetActive(false);
        oneBedTypeD.SetActive(false);
        twoBedTypeA.SetActive(false);
        twoBedTypeB.SetActive(false);
        threeBedTypeA.SetActive(false);
        threeBedTypeB.SetActive(false);
        studioTypeA.SetActive(false);
        studioTypeB.SetActive(false);
    }

    public void OnOneBedroomTypeBClick()
    {
        floorPlanSubPanels.SetActive(true);
        oneBedTypeA.SetActive(false);
        oneBedTypeB.SetActive(true);
        oneBedTypeC.SetActive(false);
        oneBedTypeD.SetActive(false);
        twoBedTypeA.SetActive(false);
        twoBedTypeB.SetActive(false);
        threeBedTypeA.SetActive(false);
        threeBedTypeB.SetActive(false);
        studioTypeA.SetActive(false);
        studioTypeB.SetActive(false);
    }

    public void OnOneBedroomTypeCClick()
    {
        floorPlanSubPanels.SetActive(true);
        oneBedTypeA.SetActive(false);
        oneBedTypeB.SetActive(false);
        oneBedTypeC.SetActive(true);
        oneBedTypeD.SetActive(false);
        twoBedTypeA.SetActive(false);
        twoBedTypeB.SetActive(false);
        threeBedTypeA.SetActive(false);
        threeBedTypeB.SetActive(false);
        studioTypeA.SetActive(false);
        studioTypeB.SetActive(false);
    }

    public void OnOneBedroomTypeDClick()
    {
        floorPlanSubPanels.SetActive(true);
        oneBedTypeA.SetActive(false);
        oneBedTypeB.SetActive(false);
        oneBedTypeC.SetActive(false);
        oneBedTypeD.SetActive(true);
        twoBedTypeA.SetActive(false);
        twoBedTypeB.SetActive(false);
        threeBedTypeA.SetActive(false);
        threeBedTypeB.SetActive(false);
        studioTypeA.SetActive(false);
        studioTypeB.SetActive(false);
    }

    public void OnTwoBedroomTypeAClick()
    {
        floorPlanSubPanels.SetActive(true);
        oneBedTypeA.SetActive(false);
        oneBedTypeB.SetActive(false);
        oneBedTypeC.SetActive(false);
        oneBedTypeD.SetActive(false);
        twoBedTypeA.SetActive(true);
        twoBedTypeB.SetActive(false);
        threeBedTypeA.SetActive(false);
        threeBedTypeB.SetActive(false);
        studioTypeA.SetActive(false);
        studioTypeB.SetActive(false);
    }

    public void OnTwoBedroomTypeBClick()
    {
        floorPlanSubPanels.SetActive(true);
        oneBedTypeA.SetActive(false);
        oneBedTypeB.SetActive(false);
        oneBedTypeC.SetActive(false);
        oneBedTypeD.SetActive(false);
        twoBedTypeA.SetActive(false);
        twoBedTypeB.SetActive(true);
        threeBedTypeA.SetActive(false);
        threeBedTypeB.SetActive(false);
        studioTypeA.SetActive(false);
        studioTypeB.SetActive(false);
    }

    public void OnThreeBedroomTypeAClick()
    {
        floorPlanSubPanels.SetActive(true);
        oneBedTypeA.SetActive(false);
        oneBedTypeB.SetActive(false);
        oneBedTypeC.SetActive(false);
        oneBedTypeD.SetActive(false);
        twoBedTypeA.SetActive(false);
        twoBedTypeB.SetActive(false);
        threeBedTypeA.SetActive(true);
        threeBedTypeB.SetActive(false);
        studioTypeA.SetActive(false);
        studioTypeB.SetActive(false);
    }

    public void OnThreeBedroomTypeBClick()
    {
        floorPlanSubPanels.SetActive(true);
        oneBedTypeA.SetActive(false);
        oneBedTypeB.SetActive(false);
        oneBedTypeC.SetActive(false);
        oneBedTypeD.SetActive(false);
        twoBedTypeA.SetActive(false);
        twoBedTypeB.SetActive(false);
        threeBedTypeA.SetActive(false);
        threeBedTypeB.SetActive(true);
        studioTypeA.SetActive(false);
        studioTypeB.SetActive(false);
    }

    public void OnStudioTypeAClick()
    {
        floorPlanSubPanels.SetActive(true);
        oneBedTypeA.SetActive(false);
        oneBedTypeB.SetActive(false);
        oneBedTypeC.SetActive(false);
        oneBedTypeD.SetActive(false);
        twoBedTypeA.SetActive(false);
        twoBedTypeB.SetActive(false);
        threeBedTypeA.SetActive(false);
        threeBedTypeB.SetActive(false);
        studioTypeA.SetActive(true);
        studioTypeB.SetActive(false);
    }

    public void OnStudioTypeBClick()
    {
        floorPlanSubPanels.SetActive(true);
        oneBedTypeA.SetActive(false);
        oneBedTypeB.SetActive(false);
        oneBedTypeC.SetActive(false);
        oneBedTypeD.SetActive(false);
        twoBedTypeA.SetActive(false);
        twoBedTypeB.SetActive(false);
        threeBedTypeA.SetActive(false);
        threeBedTypeB.SetActive(false);
        studioTypeA.SetActive(false);
        studioTypeB.SetActive(true);
    }
    
    /// <summary>
    /// Hides every type page, both containers and the unit-types list, so none of the browser stays
    /// on screen; the category pages keep their own state inside the hidden floorPlanPanels.
    /// </summary>
    public void OnCloseClickForHomeScene()
    {
        oneBedTypeA.SetActive(false);
        oneBedTypeB.SetActive(false);
        oneBedTypeC.SetActive(false);
        oneBedTypeD.SetActive(false);
        twoBedTypeA.SetActive(false);
        twoBedTypeB.SetActive(false);
        threeBedTypeA.SetActive(false);
        threeBedTypeB.SetActive(false);
        studioTypeA.SetActive(false);
        studioTypeB.SetActive(false);
        floorPlanPanels.SetActive(false);
        floorPlanSubPanels.SetActive(false);
        unitTypesPanel.SetActive(false);
    }

    /// <summary>
    /// Same as OnCloseClickForHomeScene except that the unit-types list is shown again, which
    /// returns the user to the list.
    /// </summary>
    public void OnCloseClick()
    {
        oneBedTypeA.SetActive(false);
        oneBedTypeB.SetActive(false);
        oneBedTypeC.SetActive(false);
        oneBedTypeD.SetActive(false);
        twoBedTypeA.SetActive(false);
        twoBedTypeB.SetActive(false);
        threeBedTypeA.SetActive(false);
        threeBedTypeB.SetActive(false);
        studioTypeA.SetActive(false);
        studioTypeB.SetActive(false);
        floorPlanPanels.SetActive(false);
        floorPlanSubPanels.SetActive(false);
        unitTypesPanel.SetActive(true);        
    }

    /// <summary>
    /// Steps back from a type page to the one-bedroom category page. floorPlanSubPanels itself
    /// stays active with all its type pages off, so the next type click only has to turn one page
    /// back on.
    /// </summary>
    public void On1BedCloseClick()
    {
        oneBedTypeA.SetActive(false);
        oneBedTypeB.SetActive(false);
        oneBedTypeC.SetActive(false);
        oneBedTypeD.SetActive(false);
        twoBedTypeA.SetActive(false);
        twoBedTypeB.SetActive(false);
        threeBedTypeA.SetActive(false);
        threeBedTypeB.SetActive(false);
        studioTypeA.SetActive(false);
        studioTypeB.SetActive(false);
        oneBedFloorPlan.SetActive(true);
        studioFloorPlan.SetActive(false);
        twoBedFloorPlan.SetActive(false);
        threeBedFloorPlan.SetActive(false);
    }

    /// <summary>
    /// Two-bedroom counterpart of On1BedCloseClick, leaving only the two-bedroom category page on.
    /// </summary>
    public void On2BedClose2Click()
    {
        oneBedTypeA.SetActive(false);
        oneBedTypeB.SetActive(false);
        oneBedTypeC.SetActive(false);
        oneBedTypeD.SetActive(false);
        twoBedTypeA.SetActive(false);
        twoBedTypeB.SetActive(false);
        threeBedTypeA.SetActive(false);
        threeBedTypeB.SetActive(false);
        studioTypeA.SetActive(false);
        studioTypeB.SetActive(false);
        twoBedFloorPlan.SetActive(true);
        studioFloorPlan.SetActive(false);
        oneBedFloorPlan.SetActive(false);
        threeBedFloorPlan.SetActive(false);
    }

    /// <summary>
    /// Besides going back to the three-bedroom page, this resets both type A and type B to their
    /// level 1 plans and buttons so the next opening starts on level 1.
    /// </summary>
    public void On3BedCloseClick()
    {
        oneBedTypeA.SetActive(false);
        oneBedTypeB.SetActive(false);
        oneBedTypeC.SetActive(false);
        oneBedTypeD.SetActive(false);
        twoBedTypeA.SetActive(false);
        twoBedTypeB.SetActive(false);
        threeBedTypeA.SetActive(false);
        threeBedTypeB.SetActive(false);
        studioTypeA.SetActive(false);
        studioTypeB.SetActive(false);
        threeBedFloorPlan.SetActive(true);
        studioFloorPlan.SetActive(false);
        oneBedFloorPlan.SetActive(false);
        twoBedFloorPlan.SetActive(false);
        // These resets run after the type pages have been hidden, so the level plans change while
        // their parent pages are inactive and nothing flickers on screen.
        On3BHKTypeALevel1Click();
        On3BHKTypeBLevel1Click();
    }

    /// <summary>
    /// Studio counterpart of On1BedCloseClick, returning to the studio category page.
    /// </summary>
    public void OnStudioCloseClick()
    {
        oneBedTypeA.SetActive(false);
        oneBedTypeB.SetActive(false);
        oneBedTypeC.SetActive(false);
        oneBedTypeD.SetActive(false);
        twoBedTypeA.SetActive(false);
        twoBedTypeB.SetActive(false);
        threeBedTypeA.SetActive(false);
        threeBedTypeB.SetActive(false);
        studioTypeA.SetActive(false);
        studioTypeB.SetActive(false);
        studioFloorPlan.SetActive(true);
        oneBedFloorPlan.SetActive(false);
        threeBedFloorPlan.SetActive(false);
        twoBedFloorPlan.SetActive(false);
    }

    /// <summary>
    /// Shows the type A level 1 plan; level 1's button switches to its filled form to mark the
    /// current level, while level 2 shows its plain form.
    /// </summary>
    public void On3BHKTypeALevel1Click()
    {
        threeTypeAL2.SetActive(false);
        threeTypeAL1.SetActive(true);
        typeALevel1Button.SetActive(false);
        typeALevel2FilledButton.SetActive(false);
        typeALevel1FilledButton.SetActive(true);
        typeALevel2Button.SetActive(true);
    }

    /// <summary>
    /// Mirror of the level 1 handler: the level 2 plan and the filled level 2 button are on, and
    /// the level 1 plan is off with its plain button shown.
    /// </summary>
    public void On3BHKTypeALevel2Click()
    {
        threeTypeAL1.SetActive(false);
        threeTypeAL2.SetActive(true);
        typeALevel2Button.SetActive(false);
        typeALevel1FilledButton.SetActive(false);
        typeALevel2FilledButton.SetActive(true);
        typeALevel1Button.SetActive(true);
    }

    /// <summary>
    /// Type B version of On3BHKTypeALevel1Click, using the typeB button fields.
    /// </summary>
    public void On3BHKTypeBLevel1Click()
    {
        threeTypeBL2.SetActive(false);
        threeTypeBL1.SetActive(true);
        typeBLevel1Button.SetActive(false);
        typeBLevel2ButtonFilled.SetActive(false);
        typeBLevel1ButtonFilled.SetActive(true);
        typeBLevel2Button.SetActive(true);
    }


    /// <summary>
    /// Sets the same four buttons as the level 1 handler with the values swapped; the order of the
    /// calls differs, but only the final state matters.
    /// </summary>
    public void On3BHKTypeBLevel2Click()
    {
        threeTypeBL1.SetActive(false);
        threeTypeBL2.SetActive(true);
        typeBLevel1ButtonFilled.SetActive(false);
        typeBLevel2Button.SetActive(false);
        typeBLevel1Button.SetActive(true);
        typeBLevel2ButtonFilled.SetActive(true);
    }
}
