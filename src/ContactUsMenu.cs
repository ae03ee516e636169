/*
 * Button handlers for a contact screen of three pages, of which each Open method scales one to
 * full size and the other two to zero, plus links handed to Application.OpenURL and an Android
 * share intent. Opening hides the HideButton and SceneUI objects and HomeScene.logoParent under
 * the same conditions as the other menus, and OnClose restores them and shrinks all three pages.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ContactUsMenu : MonoBehaviour
{
    public GameObject ContactUsPage;
    public GameObject LocationPage;
    public GameObject SocialPage;

    /// <summary>
    /// Recipient address inserted into the mailto URI by Email, used as is without encoding.
    /// </summary>
    public string emailid;

    public void OpenContactUs()
    {
        // A single loaded scene is the case where the HideButton and logo are hidden; with
        // additive scenes loaded they are left alone.
        if (SceneManager.sceneCount == 1)
        {
            GameObject.FindGameObjectWithTag("HideButton").transform.localScale = new Vector3(0f, 0f, 0f);
            HomeScene.logoParent.SetActive(false);
        }

        // HomeScene.isHomeUIOpen gates the SceneUI lookup, so that tag is only required while the
        // flag is true.
        if (HomeScene.isHomeUIOpen)
        {
            GameObject.FindGameObjectWithTag("SceneUI").transform.localScale = new Vector3(0f, 0f, 0f);
        }

        // Only ContactUsPage is activated here; the Location and Social handlers only change
        // scales.
        ContactUsPage.SetActive(true);
        iTween.ScaleTo(ContactUsPage, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "speed", 7.0, "easetype", "linear"));
        iTween.ScaleTo(LocationPage, iTween.Hash("scale", new Vector3(0, 0, 0), "speed", 7.0, "easetype", "linear"));
        iTween.ScaleTo(SocialPage, iTween.Hash("scale", new Vector3(0, 0, 0), "speed", 7.0, "easetype", "linear"));
    }

    public void OpenLocation()
    {
        if (SceneManager.sceneCount == 1)
        {
            GameObject.FindGameObjectWithTag("HideButton").transform.localScale = new Vector3(0f, 0f, 0f);
            HomeScene.logoParent.SetActive(false);
        }

        if (HomeScene.isHomeUIOpen)
        {
            GameObject.FindGameObjectWithTag("SceneUI").transform.localScale = new Vector3(0f, 0f, 0f);
        }

        iTween.ScaleTo(ContactUsPage, iTween.Hash("scale", new Vector3(0, 0, 0), "speed", 7.0, "easetype", "linear"));
        iTween.ScaleTo(LocationPage, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "speed", 7.0, "easetype", "linear"));
        iTween.ScaleTo(SocialPage, iTween.Hash("scale", new Vector3(0, 0, 0), "speed", 7.0, "easetype", "linear"));
    }

    public void OpenSocial()
    {
        if (SceneManager.sceneCount == 1)
        {
            GameObject.FindGameObjectWithTag("HideButton").transform.localScale = new Vector3(0f, 0f, 0f);
            HomeScene.logoParent.SetActive(false);
        }

        if (HomeScene.isHomeUIOpen)
        {
            GameObject.FindGameObjectWithTag("SceneUI").transform.localScale = new Vector3(0f, 0f, 0f);
        }

        iTween.ScaleTo(ContactUsPage, iTween.Hash("scale", new Vector3(0, 0, 0), "speed", 7.0, "easetype", "linear"));
        iTween.ScaleTo(LocationPage, iTween.Hash("scale", new Vector3(0, 0, 0), "speed", 7.0, "easetype", "linear"));
        iTween.ScaleTo(SocialPage, iTween.Hash("scale", new Vector3(1f, 1f, 1f), "speed", 7.0, "easetype", "linear"));
    }

    /// <summary>
    /// OnClose leaves ContactUsPage active and only scales it to zero.
    /// </summary>
    public void OnClose()
    {
        if (SceneManager.sceneCount == 1)
        {
            GameObject.FindGameObjectWithTag("HideButton").transform.localScale = new Vector3(1f, 1f, 1f);
            HomeScene.logoParent.SetActive(true);
        }

        if (HomeScene.isHomeUIOpen)
        {
            GameObject.FindGameObjectWithTag("SceneUI").transform.localScale = new Vector3(1f, 1f, 1f);
        }

        iTween.ScaleTo(ContactUsPage, iTween.Hash("scale", new Vector3(0, 0, 0), "speed", 7.0, "easetype", "linear"));
        iTween.ScaleTo(LocationPage, iTween.Hash("scale", new Vector3(0, 0, 0), "speed", 7.0, "easetype", "linear"));
        iTween.ScaleTo(SocialPage, iTween.Hash("scale", new Vector3(0, 0, 0), "speed", 7.0, "easetype", "linear"));

    }

    public void PhoneCall()
    {
        // The tel: URI asks the platform to open its dialer with the number filled in.
        Application.OpenURL("tel:+10000000000");
    }

    public void Email()
    {
        // Builds a mailto URI with empty subject and body fields; a null emailid concatenates as
        // an empty string, giving a URI with no recipient.
        Application.OpenURL("mailto:" + emailid + "?subject=&body=");

    }

    public void Website()
    {
        Application.OpenURL("https://www.homebuilder.example");
    }

    public void LocationOpen()
    {
        Application.OpenURL("https://www.google.com/maps/dir//0.0000000,0.0000000/@0.0000000,0.0000000,17.25z?hl=en-US");
    }

    public void OnFbClick()
    {
        Application.OpenURL("https://www.facebook.com/examplehomebuilder/");
    }

    public void OnInstaClick()
    {
        Application.OpenURL("https://www.instagram.com/examplehomebuilder/");
    }

    public void OnLinkdedInClick()
    {
        Application.OpenURL("https://www.linkedin.com/company/examplehomebuilder/");
    }

    public void OnYoutubeClick()
    {
        Application.OpenURL("https://www.youtube.com/channel/CHANNEL_ID/videos");
    }

    public void OnTwitterClick()
    {
        Application.OpenURL("https://twitter.com/examplehomebuilder");
    }

    public void Share()
    {
        // Shares the product name as subject and the website address as text through ShareProject.
        ShareProject(Application.productName, "https://www.homebuilder.example");
    }

    /// <summary>
    /// Builds an ACTION_SEND intent with plain-text subject and body extras and starts it from
    /// Unity's current activity through the Android Java bridge, so it needs an Android player to
    /// run.
    /// </summary>
    public static void ShareProject(string subject, string body)
    {
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        // setAction, setType and putExtra return the Intent itself, which is why each call is
        // typed as returning AndroidJavaObject.
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }
}
