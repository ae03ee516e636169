// Shared set-up for the tests: a fresh engine stand-in, fresh statics of the scripts and a fresh
// player folder for each test; the tests run one at a time since all of that is process-wide.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest : IDisposable
{
    protected readonly string PlayerDir = Path.Combine(Path.GetTempPath(), "walkthrough-tests", Guid.NewGuid().ToString("N"));

    /// <summary>The statics of the scripts as their initialisers left them, restored before each test.</summary>
    static readonly (FieldInfo, object)[] Initial = typeof(HomeScene).Assembly.GetTypes()
        .Where(t => !t.Name.Contains('<') && !(t.Namespace ?? "").StartsWith("UnityEngine") && !t.IsGenericTypeDefinition)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).Select(f => (f, f.GetValue(null))).ToArray();

    protected EngineTest()
    {
        Engine.Reset();
        foreach (var (field, value) in Initial) field.SetValue(null, value);
        Application.persistentDataPath = Path.Combine(PlayerDir, "persistent");
        Application.streamingAssetsPath = Path.Combine(PlayerDir, "StreamingAssets");
        Application.platform = RuntimePlatform.LinuxPlayer;
        Directory.CreateDirectory(Application.persistentDataPath);
    }

    public virtual void Dispose()
    {
        Time.timeScale = 1;
        try { Directory.Delete(PlayerDir, true); } catch (IOException) { }
    }

    /// <summary>A new object carrying the script, its unassigned fields filled as in the Inspector.</summary>
    protected static T Add<T>(string name = null) where T : MonoBehaviour =>
        Inspector.Fill(new GameObject(name ?? typeof(T).Name).AddComponent<T>());

    /// <summary>A new object under the parent.</summary>
    protected static GameObject Child(GameObject parent, string name = "child", bool active = true)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        go.SetActive(active);
        return go;
    }

    protected static GameObject Tagged(string tag, string name = null) => new GameObject(name ?? tag) { tag = tag };

    /// <summary>Clicks a button: it becomes the EventSystem's selection, then its handler runs.</summary>
    protected static void Click(GameObject button, Action handler)
    {
        if (EventSystem.current == null) new GameObject("EventSystem").AddComponent<EventSystem>();
        EventSystem.current.SetSelectedGameObject(button);
        handler();
    }

    protected static void Frames(int n) => Engine.RunFrames(n);

    protected static void Seconds(float s) => Engine.RunSeconds(s);
}
