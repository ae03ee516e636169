/*
 * Loading screen that spins an image and asynchronously loads the scene named by
 * SwitchScene.currName, showing percent progress. Home replaces all open scenes, while any other
 * scene is loaded additively. When the load is done the static isLoading flag drops to false,
 * which SceneStart watches to unload the loading scene, and this loader's object is destroyed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.UI;
public class LoadingScene : MonoBehaviour   {

    public GameObject progressSlider;
	public GameObject loadingImage;
    public Text text;
	public int rotationAngle;
	private float fillamount = 0.01f;
	public static string sceneName;
	public static bool isLoading;

	void Start ()
    {
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		isLoading = true;
        text.GetComponent<Text>().text = string.Empty;
        sceneName = SwitchScene.currName;
        StartCoroutine(Load());
	}
		
	void Update()
	{
		// One degree per frame, so the spin speed follows the frame rate.
		rotationAngle++;
		loadingImage.transform.localEulerAngles = new Vector3(0f, 0f, -rotationAngle);
	}

    public IEnumerator Load()
    {
			if (SwitchScene.currName == "Home")
			{
				AsyncOperation async = SceneManager.LoadSceneAsync(SwitchScene.currName, LoadSceneMode.Single);


				while(!async.isDone)
				{
					yield return null;
					// Progress is read after each frame's yield and shown truncated, e.g. 0.456
					// shows as 45%.
					text.text = string.Empty + (int)(async.progress * 100) + "%";
					Debug.Log("Progress : "+async.progress);
				}

				// Cleared as soon as the load completes, letting the loaded scene's SceneStart
				// take over.
				isLoading = false;
				yield return null;
				yield return async;
				async.allowSceneActivation = true;
				Destroy(this.gameObject);
			}
			else{
				AsyncOperation async = SceneManager.LoadSceneAsync(SwitchScene.currName,LoadSceneMode.Additive);


				while(!async.isDone)
				{
					yield return null;
					text.text = string.Empty + (int)(async.progress * 100) + "%";
					Debug.Log("Progress : "+async.progress);
				}

				isLoading = false;
				yield return null;
				yield return async;
				async.allowSceneActivation = true;
				Destroy(this.gameObject);
			}
    }
}
