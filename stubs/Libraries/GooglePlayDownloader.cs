// Stand-in for GooglePlayDownloader of the Google Play OBB Downloader plugin: finds the app's
// expansion (.obb) folder and main file, and records download requests.
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The expansion folder is Android/obb/&lt;productName&gt; under Application.persistentDataPath.
/// </summary>
public static class GooglePlayDownloader
{
    /// <summary>
    /// How many times FetchOBB asked the store for the download.
    /// </summary>
    public static int FetchCount;

    public static bool RunningOnAndroid()
    {
        return Application.platform == RuntimePlatform.Android;
    }

    /// <summary>
    /// The expansion folder, or null when it does not exist (storage not available).
    /// </summary>
    public static string GetExpansionFilePath()
    {
        string root = Application.persistentDataPath;
        if (string.IsNullOrEmpty(root))
        {
            return null;
        }
        string folder = Path.Combine(root, "Android", "obb", Application.productName ?? string.Empty);
        return Directory.Exists(folder) ? folder : null;
    }

    /// <summary>
    /// The first main.*.obb file (by name) in expansionFolder, or null when there is none.
    /// </summary>
    public static string GetMainOBBPath(string expansionFolder)
    {
        if (string.IsNullOrEmpty(expansionFolder) || !Directory.Exists(expansionFolder))
        {
            return null;
        }
        string[] files = Directory.GetFiles(expansionFolder, "main.*.obb");
        if (files.Length == 0)
        {
            return null;
        }
        Array.Sort(files, StringComparer.Ordinal);
        return files[0];
    }

    /// <summary>
    /// Asks the store to download the expansion files; here it only counts the request.
    /// </summary>
    public static void FetchOBB()
    {
        FetchCount++;
    }
}
