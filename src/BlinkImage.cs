/*
 * Plays the Animator's Floor4 state once, when the component first becomes active.
 */
using UnityEngine;

public class BlinkImage : MonoBehaviour
{
    private bool isHidden;
    private bool isVisible = true;
    void Start()
    {
        // Requires an Animator on this same GameObject; without one, GetComponent yields null and
        // Play throws.
        gameObject.GetComponent<Animator>().Play("Floor4");
    }

    void Update()
    {
    }

    void FixedUpdate()
    {
    }



}
