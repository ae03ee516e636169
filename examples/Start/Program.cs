// Starts an app as the player would, doing the engine's part only: it registers the scenes as
// code, loads the first one and runs frames. Usage: dotnet run --project examples/Start -- landscape
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main(string[] args)
    {
        switch (args.Length > 0 ? args[0] : "")
        {
            case "landscape": Landscape(); break;
            case "portrait": Portrait(); break;
            default: Console.WriteLine("usage: dotnet run --project examples/Start -- landscape|portrait"); break;
        }
    }

    static string Shown(GameObject go) => go.activeInHierarchy ? "shown" : "hidden";

    /// <summary>The landscape app: expansion file check, splash, then the Home menu.</summary>
    static void Landscape()
    {
        // A fresh device: an Android player whose main expansion file is in place, no stored prefs.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "walkthrough-start", Guid.NewGuid().ToString("N"));
        Application.platform = RuntimePlatform.Android;
        string obbFolder = Path.Combine(Application.persistentDataPath, "Android", "obb", Application.productName);
        Directory.CreateDirectory(obbFolder);
        File.WriteAllText(Path.Combine(obbFolder, "main.1." + Application.productName + ".obb"), "");

        HomeScene home = null;
        Engine.RegisterScene("DownloadObb", () => new GameObject("DownloadObb").AddComponent<DownloadObbExample>());
        Engine.RegisterScene("PreScene", () => Inspector.Fill(new GameObject("Go_To_Home").AddComponent<Go_To_Home>()));
        Engine.RegisterScene("Home", () =>
        {
            new GameObject("HomeUI") { tag = "HomeUI" };
            new GameObject("LogoParent") { tag = "LogoParent" };
            home = Inspector.Fill(new GameObject("HomeScene").AddComponent<HomeScene>());
        });

        Engine.Start("DownloadObb");
        string scene = null;
        while (scene != "Home" && Time.time < 20)
        {
            Engine.Step();
            if (SceneManager.GetActiveScene().name != scene)
            {
                scene = SceneManager.GetActiveScene().name;
                Console.WriteLine($"{Time.time,5:0.00} s  scene {scene}");
            }
        }
        if (home == null)
        {
            Console.WriteLine("Home was not reached.");
            return;
        }
        Console.WriteLine($"Home: disclaimer {Shown(home.Disclaimer)}, mode selection {Shown(home.ModeSelection)}, splash {Shown(home.Splash)}");
        Engine.RunSeconds(2.1f);
        Console.WriteLine($"{Time.time,5:0.00} s  splash {Shown(home.Splash)}");
    }

    /// <summary>The portrait app: the towers home with its first-run disclaimer.</summary>
    static void Portrait()
    {
        // A fresh device with no stored prefs; the home scene laid out with its menu off-screen left.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "walkthrough-start", Guid.NewGuid().ToString("N"));
        HomeScenePotrait home = null;
        Engine.RegisterScene("HomePortrait", () =>
        {
            home = Inspector.Fill(new GameObject("HomeScenePotrait").AddComponent<HomeScenePotrait>());
            home.homeInstructions.SetActive(false);
            home.menuPanel.transform.localPosition = new Vector3(-800, 0, 0);
        });

        Engine.Start("HomePortrait");
        Engine.RunSeconds(1);
        Console.WriteLine($"{Time.time,5:0.00} s  scene {SceneManager.GetActiveScene().name}, {Screen.orientation}, disclaimer {Shown(home.disclaimer)}, " +
            $"instructions {Shown(home.homeInstructions)}, menu at x = {home.menuPanel.transform.localPosition.x}");
    }
}
