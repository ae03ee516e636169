/*
 * CheckVideo starts a coroutine that plays movPath full screen on a black background through
 * Handheld.PlayFullScreenMovie, then logs after two end-of-frame waits.
 */
using System.Collections;
using UnityEngine;

public class VideoManager : MonoBehaviour
{

    string movPath = "Funny.mp4"; // Replace with your video file name
    void Start()
    {
       
    }
    public void CheckVideo() 
    {
        StartCoroutine(PlayStreamingVideo(movPath));
    }

    IEnumerator PlayStreamingVideo(string url)
    {
        Handheld.PlayFullScreenMovie(url, Color.black, FullScreenMovieControlMode.Full, FullScreenMovieScalingMode.AspectFill);
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        Debug.Log("Video playback completed.");
    }

    void Update()
    {

    }
}
