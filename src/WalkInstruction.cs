/*
 * Steps the visitor through walk tutorial hints in order: joystick, look up and down, teleport,
 * then click on circle. Static counters move from 1 to 2 and never back, so finished steps stay
 * finished when this behaviour starts again. The hide methods advance the counters and swap the
 * visible hint. Update reacts to the static teleport and ClickOnCircle flags.
 */
using UnityEngine;

public class WalkInstruction : MonoBehaviour
{
    public GameObject walkJoystickInstruction, lookUpDownInstruction,teleportInstruction,ClickOnCircleInstruction;

	/// <summary>
	/// Static counters start at 1 and go to 2 when their hint is dismissed; a step counts as done
	/// once its counter is above 1.
	/// </summary>
	public static int walkCounter = 1;
	public static int lookCounter = 1;
	public static bool teleport;
	public static bool ClickOnCircle;

    public static bool directVirtualTour;

    // Start is called before the first frame update
    void Start()
    {

        // Only a visitor who has not yet passed the joystick step sees the first hint.
        if (walkCounter == 1)
        {
            walkJoystickInstruction.SetActive(true);
            lookUpDownInstruction.SetActive(false);
            teleportInstruction.SetActive(false);
        }

    }

    // Update is called once per frame
    void Update()
    {

        if (teleport )
        {
            // The teleport flag only takes effect after both earlier hints are done, and then it
            // swaps the teleport hint for the click-on-circle hint.
            if(walkCounter>1 && lookCounter > 1)
            {
                teleportInstruction.SetActive(false);
                ClickOnCircleInstruction.SetActive(true);
            }

        }

        if (ClickOnCircle)
        {
            if (walkCounter > 1 && lookCounter > 1)
            {
                // Clearing both flags makes these checks do nothing on later frames, until
                // something sets a flag again.
                teleport = false;
                ClickOnCircle = false;
                ClickOnCircleInstruction.SetActive(false);
            }
        }


      
    }

    public void WalkJoystickInstructionHide()
    {
        if (walkCounter == 1)
        {
            walkCounter++;
            walkJoystickInstruction.SetActive(false);
            lookUpDownInstruction.SetActive(true);
        }
    }


    public void LookUpDownInstructionHide()
    {
        // The look hint can only be dismissed after the joystick step, which keeps the steps in
        // order.
        if((lookCounter == 1) && (walkCounter > 1))
        {
            lookCounter++;
            lookUpDownInstruction.SetActive(false);
            teleportInstruction.SetActive(true);
        }


       
    }

 

}
