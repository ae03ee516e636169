/*
 * Animates a loading image on enable with two coroutines that start each other in a loop: one
 * grows the fill amount from 0.05 to 0.9, the other shrinks it back, and both keep turning the
 * image about z.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// This is the OnEnable Loader
/// </summary>
public class OnEnableLoader : MonoBehaviour
{
    public Image loadingImage;
    public float i = 5;
    public float j = 0.05f;

    public void OnEnable()
    {
        StartCoroutine(FillAmountPlus());
    }

    private IEnumerator LoadingCircle()
    {
        yield return null;
        loadingImage.transform.localRotation = Quaternion.Euler(0, loadingImage.transform.localRotation.y + i, 0);
    }

    private IEnumerator FillAmountPlus()
    {
        j = 0.05f;
        // Steps of 0.005 take about 170 frames to go from 0.05 to 0.9, turning i by about 680
        // degrees.
        while (j < 0.9f)
        {
            yield return null;
            j += 0.005f;
            i -= 4;
            loadingImage.fillAmount = j;
            loadingImage.transform.localRotation = Quaternion.Euler(0, 0, i);
        }
        if (j >= 0.9f)
        {
            StartCoroutine(FillAmountMinus());
            StopCoroutine(FillAmountPlus());
        }
    }

    private IEnumerator FillAmountMinus()
    {
        j = 0.9f;
        // Steps of 0.01 make the shrink about twice as fast, roughly 85 frames and 510 degrees.
        while (j > 0.05f)
        {
            yield return null;
            j -= 0.01f;
            i -= 6;
            loadingImage.fillAmount = j;
            loadingImage.transform.localRotation = Quaternion.Euler(0, 0, i);
        }
        if (j <= 0.05f)
        {
            StartCoroutine(FillAmountPlus());
            StopCoroutine(FillAmountMinus());
        }
    }
}
