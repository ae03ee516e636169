// Stand-in for HighQualityPlayback, a YouTube video player asset: records what it was asked to do.
using UnityEngine;

/// <summary>
/// videoId is the last id asked for; isPlaying and isFinished follow PlayYoutubeVideo and
/// OnVideoFinished.
/// </summary>
public class HighQualityPlayback : MonoBehaviour
{
    public string videoId;
    public bool isPlaying;
    public bool isFinished;

    /// <summary>
    /// Nothing to ready here; PlayVideo calls it directly before each play.
    /// </summary>
    public void Awake()
    {
    }

    /// <summary>
    /// Stops the video and puts the player in its finished state.
    /// </summary>
    public void OnVideoFinished()
    {
        isPlaying = false;
        isFinished = true;
    }

    public void PlayYoutubeVideo(string id)
    {
        videoId = id;
        isPlaying = true;
        isFinished = false;
    }
}
