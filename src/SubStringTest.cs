using UnityEngine;
using UnityEngine.UI;

public class SubStringTest : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Compares a Resolution struct with the integer 1, so the first branch is never taken and
        // "4:3" is always logged.
        if (Screen.currentResolution.Equals(1))
        {
            Debug.Log("16:9");
        }
        else
        {
            Debug.Log("4:3");
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
