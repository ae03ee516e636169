/*
 * Loads one scene additively and spins three rings, the middle one in the opposite direction,
 * while the static isLoading flag stays true. It clears the flag once the scene reports loaded.
 * Afterward it mirrors the load's progress on a slider and as a percentage text.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.UI;
/// <summary>
/// Loading screen with three spinning rings. The scene name comes from
/// EVBERELSceneSwitch.currentSceneName.
/// </summary>
public class LoadingSceneHome : MonoBehaviour   {

    public GameObject loadingImage1;
    public GameObject loadingImage2;
    public GameObject loadingImage3;
    public GameObject progressSlider;
    public Text text;
    public static string sceneName;
    public static bool isLoading;
    public static bool isGoingHome;

	void Start ()
	{
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		text.GetComponent<Text>().text = string.Empty;
		sceneName = EVBERELSceneSwitch.currentSceneName;
		StartCoroutine(Load());
	}

	public IEnumerator Load()
	{
		// Each frame the angles change by 5 degrees.
		float angle = 0f;
		float reverseAngle = 0f;

		AsyncOperation async = SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);

		// The spin loop runs only if isLoading is already true when Load starts; Start does not
		// set it.
		while(isLoading)
		{
			angle += 5f;
			reverseAngle -= 5f;
			loadingImage1.transform.localRotation = Quaternion.Euler(0f, 0f, angle);
			loadingImage2.transform.localRotation = Quaternion.Euler(0f, 0f, reverseAngle);
			loadingImage3.transform.localRotation = Quaternion.Euler(0f, 0f, angle);

			// Condition to Unset the isLoading to normal
			if (SceneManager.GetSceneByName(sceneName).isLoaded)
			{
				SceneManager.GetSceneByName(sceneName);
				isLoading = false;
			}
			yield return null;
		}
		// Cleared here; only the progress check below sets it again.
		isGoingHome = false;
		// The progress of that one load is shown. isGoingHome becomes true once progress reaches
		// 99.99%.
		while(!async.isDone)
		{
			yield return null;
			// The slider gets the raw 0 to 1 progress, while the text shows it times 100,
			// truncated.
			progressSlider.GetComponent<Slider>().value = async.progress;
			text.text = string.Empty + (int)(async.progress * 100) + "%";
			Debug.Log("Progress : "+async.progress);
			if (async.progress * 100 >= 99.99f)
			{
				isGoingHome = true;
				StopCoroutine(Load());
			}
		}
		isLoading = false;
		yield return null;
	}
}
