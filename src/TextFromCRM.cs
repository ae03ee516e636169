using UnityEngine;
using UnityEngine.UI;

//To show the floor number title as per the floor plans on the virtual tour top panel.
public class TextFromCRM : MonoBehaviour
{
    void Start()
    {
    }
    void Update()
    {
        // A six-character value uses its last character, so "Floor5" shows "5th FLOOR". Longer
        // values use the last two characters, with "st", "nd" and "rd" for 21, 22 and 23 as in the
        // sales view. string.Empty keeps those two characters joined instead of summed. Runs every
        // frame.
        if(CRMUI.ch.Length == 6)
        {
            gameObject.transform.GetChild(0).GetComponent<Text>().text = CRMUI.ch[CRMUI.ch.Length - 1] + "th FLOOR";
        }
        else
        {
            string floor = CRMUI.ch[CRMUI.ch.Length - 2]+string.Empty+CRMUI.ch[CRMUI.ch.Length - 1];
            gameObject.transform.GetChild(0).GetComponent<Text>().text = floor + (floor == "21" ? "st" : floor == "22" ? "nd" : floor == "23" ? "rd" : "th") + " FLOOR";
        }
    }
}
