/*
 * Colours UI tab labels to show which tab was last chosen. Each frame, Update takes the name of
 * the object selected in the EventSystem. Highlight then resets every tab label under this
 * transform to normalColor and colours the matching one highlightedColor, finding labels by name
 * with the FindDeepChildBFS extension. The chosen name is kept in the static saveCurrent so Start
 * can restore it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public static class TransformDeepFind
{
    /// <summary>
    /// Checks the direct children first and then searches each child's subtree in order, so a deep
    /// match under an earlier child wins over a shallow match under a later one. Returns null when
    /// nothing matches.
    /// </summary>
    public static Transform FindDeepChildBFS(this Transform parent, string name)
    {
        Transform result = parent.Find(name);
        if (result != null)
            return result;

        foreach (Transform child in parent)
        {
            result = child.FindDeepChildBFS(name);
            if (result != null)
                return result;
        }
        return null;
    }
}

public class TabHighlighter : MonoBehaviour
{
    public static string saveCurrent;
    private static string saveInternal;

    private string[] allTabs;
    private List<string[]> tabs = new List<string[]>();
    Dictionary<string, string> main = new Dictionary<string, string>();
    string[] Options = new string[6] { "Home", "Interactive3D", "Gallery", "Floor Plan", "AboutUs", "ContactUs" }; //Option
    string[] overview = new string[4] { "InformationText", "AmenitiesText", "SocialInfrastructureText", "PartnersText" };

    public Color normalColor;
    public Color highlightedColor;

    void Start()
    {
        Add();
        // saveCurrent is static, so a new instance created after a scene reload restores the last
        // highlighted tab.
        if (saveCurrent != null)
        {
            Debug.Log(saveCurrent + "  is not null");
            Highlight(saveCurrent);
        }


    }
    void Add()
    {
        tabs.Add(Options);

        allTabs = new string[Options.Length];
        Options.CopyTo(allTabs, 0);
    }

    void Update()
    {
        string current = null;

        // Clearing a tab's selection after handling it makes each click highlight once rather than
        // every frame, and lets the same tab be clicked again. Other selections, such as an input
        // field, keep their focus.
        if (EventSystem.current.currentSelectedGameObject != null)
        {
            // Highlight receives any selected object's name. A name that is not a tab leaves the
            // tab colours unchanged, apart from the saved internal tab.
            current = EventSystem.current.currentSelectedGameObject.name;
            Highlight(current);
            if (System.Array.IndexOf(allTabs, current) >= 0)
            {
                EventSystem.current.SetSelectedGameObject(null);
            }

        }
    }

    void Highlight(string current)
    {



        for (int i = 0; i < tabs.Count; i++)
        {

            for (int j = 0; j < tabs[i].Length; j++)
            {
                if (tabs[i][j] == current)
                {

                    foreach (string tab in allTabs)
                    {
                        // Every name in allTabs must name a descendant carrying a Text component,
                        // or this line throws.
                        transform.FindDeepChildBFS(tab).GetComponent<Text>().color = normalColor;
                    }
                    if (i != 0)
                    {
                        saveInternal = current;
                    }




                    transform.FindDeepChildBFS(tabs[i][j]).GetComponent<Text>().color = highlightedColor;
                    string val;
                    if (main.TryGetValue(tabs[i][j], out val))
                    {
                        transform.FindDeepChildBFS(val).GetComponent<Text>().color = highlightedColor;
                    }
                    saveCurrent = current;

                }
            }
        }

        if (saveInternal != null)
        {
            Debug.Log("Hello, It has to store internal");
            transform.FindDeepChildBFS(saveInternal).GetComponent<Text>().color = highlightedColor;
        }
    }
}
