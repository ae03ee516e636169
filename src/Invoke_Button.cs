using UnityEngine;
using UnityEngine.UI;

public class Invoke_Button : MonoBehaviour
{
    //Mainly used to temporarily invoke a button already exisitng on the scene.
    //For ex: The Maintaining connect popup in Gallery scene does not close using regular popup script.Hence we use a timer with this script to close it using a proper button.
    public Button btn;
    /// <summary>
    /// Raises the button's onClick listeners directly, whether or not the button is interactable.
    /// </summary>
    public void ClickGivenButton()
    {
        btn.onClick.Invoke();
    }

}
