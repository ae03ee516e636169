/*
 * Pulses a glow image by passing SetTransparency a value that rises from 0 to 1 and falls back,
 * each coroutine starting the other without end; FadeToMax passes 1 once.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PulsatingGlow : MonoBehaviour
{
    public static int counter = 0;
    public GameObject glowImage;
    public float duration;

    float FadeValue;

    void Start()
    {
		StartCoroutine(FadeOut(glowImage.GetComponent<Image>()));
    }

    private void OnEnable()
    {
    }

    IEnumerator FadeOut(Image img)
    {
        FadeValue = 0;
        while (FadeValue < 1)
        {
            // Dividing frame time by duration makes each pass last duration seconds; with duration
            // 2, a 0.02 s frame adds 0.01.
            FadeValue += Time.deltaTime / duration;
            img.SetTransparency(FadeValue);
            yield return null;
        }
        StartCoroutine(FadeIn(img));
    }

    IEnumerator FadeIn(Image img)
    {
        FadeValue = 1;
        while (FadeValue > 0)
        {
            FadeValue -= Time.deltaTime / duration;
            img.SetTransparency(FadeValue);
            yield return null;
        }
        StartCoroutine(FadeOut(img));
    }
    
    public void StartFader()
    {
        FadeToMax();
    }

    public void FadeToMax()
    {
        StartCoroutine(MaxGlow());
    }

    IEnumerator MaxGlow()
    {
        // The pulse coroutines keep running, so their next frame overwrites this value.
        glowImage.GetComponent<Image>().SetTransparency(1);
        yield return null;
    }
}
