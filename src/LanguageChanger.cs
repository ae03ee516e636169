/*
 * Lets the visitor choose English or Turkish UI, and keeps that choice in static fields. When this
 * behaviour starts again in the same run, an earlier choice is reapplied without showing the
 * picker. A choice hides the other language's UI and the picker, and sets the first child's Canvas
 * sorting order to -1. Two more methods hide the mode-selection object for each language.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageChanger : MonoBehaviour
{
	public GameObject EnglishUI;
	public GameObject TurkishUI;
	public GameObject LanguageOption;

	public GameObject ModeSelectionEnglish;
	public GameObject ModeSelectionTurkish;

	private static bool isModeChanger;
	private static bool isAlreadySelected;
	/// <summary>
	/// 0 means English and 1 means Turkish; any other value reapplies nothing in Start.
	/// </summary>
	private static int lang;


	// Start is called before the first frame update
	void Start()
	{
		if (!isModeChanger)
		{
			isModeChanger = true;
		}

		if (!isAlreadySelected)
		{
		}
		else
		{
			if (lang == 0)
			{
				ShowEnglishUI();
			}
			else if (lang == 1)
			{
				ShowTurkishUI();
			}
			
		}
	}

	// Update is called once per frame
	void Update()
	{
	}

	public void ShowEnglishUI()
	{
        isAlreadySelected = true;
        lang = 0;
        transform.GetChild(0).gameObject.GetComponent<Canvas>().sortingOrder = -1;
        TurkishUI.SetActive(false);
        LanguageOption.SetActive(false);
    }

	public void ShowTurkishUI()
	{
        isAlreadySelected = true;
        lang = 1;
        transform.GetChild(0).gameObject.GetComponent<Canvas>().sortingOrder = -1;
        EnglishUI.SetActive(false);
        LanguageOption.SetActive(false);
    }

	public void ShowModeEng()
	{
		ModeSelectionEnglish.SetActive(false);
	}

	public void ShowModeTurkish()
	{
		ModeSelectionTurkish.SetActive(false);

	}
}
