/*
 * Moves the player to a hotspot either by NavMeshAgent pathing or by a tween hidden behind a blur.
 * Other scripts set target, hotspotPosition, hotspotRotation and isRotating, then raise
 * startNavigation or startTweenNavigation, and Update consumes each flag once. Both paths disable
 * the joysticks. ResetTween turns them back on, on arrival for the agent path or one second into
 * the tween.
 */
using UnityEngine;
using UnityEngine.AI;

public class WalkModeNavMeshAgent : MonoBehaviour
{
    public WalkModeTouch walkModeTouch;
    public static GameObject target;
    private NavMeshAgent agent;
    public static bool startNavigation, startTweenNavigation;
    bool checkDestination;
    public GameObject playerCamera;

    public static Vector3 hotspotPosition;
    public static Vector3 hotspotRotation;

    public bool isAnimating;
    public Vector3 startPosition;

    public static bool isRotating;

    float fraction;

    private void OnEnable()
    {
        checkDestination = false;
        // The agent sits on the player transform and is looked up again on each enable.
        agent = walkModeTouch.PlayerTouch.GetComponent<NavMeshAgent>();
    }


    public void GoToNavMeshTarget()
    {
        Debug.Log("Clicked Hotspot Stage 2");
        if (target != null)
        {
            Debug.Log("Clicked Hotspot Stage 3");
            walkModeTouch.leftJoystick.SetActive(false);
            walkModeTouch.rightJoystick.SetActive(false);
            agent.SetDestination(new Vector3(target.transform.position.x, target.transform.position.y, target.transform.position.z));
            checkDestination = true;
        }
        Debug.Log("Clicked Hotspot Stage 4");
    }

    public void TweenAutoWalk()
    {
        if (target != null)
        {
            walkModeTouch.leftJoystick.SetActive(false);
            walkModeTouch.rightJoystick.SetActive(false);
            StartCoroutine(BlurStartDelay());
            

            checkDestination = true;
        }
    }
    /// <summary>
    /// Tween sequence: after 0.5 s the blur starts, and after another 0.5 s the move begins.
    /// BlurDelay ends the blur 1 s after that, while the lerp itself takes about a third of a
    /// second.
    /// </summary>
    System.Collections.IEnumerator BlurStartDelay()
    {
        yield return new WaitForSeconds(0.50f);
        playerCamera.GetComponent<GaussianBlur>().StartBlur();
        yield return new WaitForSeconds(0.5f);
        StartCoroutine("TweenWalkDelay");
    }
    System.Collections.IEnumerator TweenWalkDelay()
    {
        yield return new WaitForSeconds(0.01f);
        Debug.Log("abhi vala");
        startPosition = walkModeTouch.PlayerTouch.localPosition;
        fraction = 0;
        isAnimating = true;
        Debug.Log("00000");
        Quaternion rot = Quaternion.identity;
        rot.eulerAngles = hotspotRotation;
        // Rotates over 1 s with an ease in-out only when isRotating is set; otherwise only the
        // position moves.
        if(isRotating)
        {
            iTween.RotateTo(walkModeTouch.PlayerTouch.gameObject, iTween.Hash("rotation",rot.eulerAngles,"time",1,"easeType","easeInOutSine"));
        }
        StartCoroutine(BlurDelay());
        yield return new WaitForSeconds(1f);
        ResetTween();

    }
    System.Collections.IEnumerator BlurDelay()
    {
        yield return new WaitForSeconds(1f);
        playerCamera.GetComponent<GaussianBlur>().EndBlur();
    }
    private void ResetTween()
    {
        checkDestination = false;
        StopCoroutine("TweenWalkDelay");
        walkModeTouch.leftJoystick.SetActive(true);
        walkModeTouch.rightJoystick.SetActive(true);
    }

    void Update()
    {
      
        // fraction grows by 3 per second, about 0.05 per frame at 60 fps, reaching 1 after roughly
        // 20 frames. Vector3.Lerp clamps it, so the last frame lands exactly on hotspotPosition
        // and the animation stops.
        if (isAnimating && walkModeTouch.PlayerTouch.localPosition != hotspotPosition)
        {
            if (fraction <= 1f)
                fraction += Time.deltaTime * 3.0f;


            walkModeTouch.PlayerTouch.localPosition = Vector3.Lerp(startPosition, hotspotPosition, fraction);

            if (walkModeTouch.PlayerTouch.localPosition == hotspotPosition)
            {
                isAnimating = false;
            }
        }
        if (startNavigation)
        {
            startNavigation = false;
            GoToNavMeshTarget();
        }

        if (startTweenNavigation)
        {
            startTweenNavigation = false;
           TweenAutoWalk();
        }

        // Arrival check, used by both paths until ResetTween clears it. It needs an exact match of
        // x and z with the target, ignoring height, and target must stay non-null while the flag
        // is set.
        if (checkDestination)
        {
            if (walkModeTouch.PlayerTouch.transform.localPosition == new Vector3(target.transform.localPosition.x, walkModeTouch.PlayerTouch.transform.localPosition.y, target.transform.localPosition.z))
            {
                ResetTween();
                StartCoroutine(BlurDelay());

            }
        }
    }
}
