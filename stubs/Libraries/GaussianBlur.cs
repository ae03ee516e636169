// Stand-in for GaussianBlur, a camera image effect: records whether the blur is on.
using UnityEngine;

/// <summary>
/// isBlurring is true between StartBlur and EndBlur.
/// </summary>
public class GaussianBlur : MonoBehaviour
{
    public bool isBlurring;

    public void StartBlur()
    {
        isBlurring = true;
    }

    public void EndBlur()
    {
        isBlurring = false;
    }
}
