/*
 * On start, a coroutine hides one image after three seconds, then loads the Home scene three
 * seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//Loads Home Scene
public class Go_To_Home : MonoBehaviour

{
    public Image image;
    public Image image1;
    
    void Start()
    {
        StartCoroutine(WaitAndLoadHome());
        
    }

    IEnumerator WaitAndLoadHome()
    {
        yield return new WaitForSeconds(3f);
        image.gameObject.SetActive(false);
        yield return new WaitForSeconds(3f);
        // Loading by name needs a scene called "Home" in the build settings.
        SceneManager.LoadScene("Home");
    }
}
