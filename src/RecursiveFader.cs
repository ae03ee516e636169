/*
 * Pulses the alpha of this object's Image between StartValue and EndValue without end, each leg
 * taking about (EndValue - StartValue) * Duration seconds. FadeOut and FadeIn each start the other
 * when they finish, and Inverse chooses which runs first.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
public class RecursiveFader : MonoBehaviour 
{
    float FadeValue;

    public float StartValue;
    public float EndValue;
    public float Duration;
    public bool Inverse;

	void OnEnable () 
	{
        // A chain left running while only the component was disabled is stopped before a new one starts.
        StopAllCoroutines();
        if (Inverse)
        {
            StartCoroutine(FadeIn(gameObject.GetComponent<Image>()));
        }
        else
        {
            StartCoroutine(FadeOut(gameObject.GetComponent<Image>()));
        }
	}

    void Update() 
	{

	}

	 IEnumerator FadeOut(Image img)
    {
        // Both legs share this field, and only one runs at a time because each starts the next
        // when it finishes.
        FadeValue = StartValue;
        while (FadeValue < EndValue)
        {
            FadeValue += Time.deltaTime / Duration;
            img.SetTransparency(FadeValue);
            yield return 0;
        }
        // Each leg starts the next as a new coroutine, so the chain runs until StopAllCoroutines
        // is called or the GameObject is deactivated.
        StartCoroutine(FadeIn(img));
    }

    IEnumerator FadeIn(Image img)
    {
        FadeValue = EndValue;
        while (FadeValue > StartValue)
        {
            FadeValue -= Time.deltaTime / Duration;
            img.SetTransparency(FadeValue);
            yield return 0;
        }
        StartCoroutine(FadeOut(img));
    }
}
