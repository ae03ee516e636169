// Stand-in for the Unity engine (not rebuilt here): the player's services. Settings are kept in a
// file, what the device would do (open a link, quit, play a movie, call Android) is recorded for
// the host to read, and the device's input is state that the host sets per frame.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Settings kept in the file "PlayerPrefs.txt" under Application.persistentDataPath.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        internal static void Reset() => values = null;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        string[] kv = line.Split('\t');
                        if (kv.Length == 2) values[Uri.UnescapeDataString(kv[0])] = Uri.UnescapeDataString(kv[1]);
                    }
                return values;
            }
        }

        /// <summary>
        /// Rewrites the whole file on every change, unlike Unity, which keeps changes in memory
        /// until PlayerPrefs.Save or quitting writes them.
        /// </summary>
        static void Set(string key, string value)
        {
            Values[key] = value;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, values.Select(kv => Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value)));
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, value.ToString("R", CultureInfo.InvariantCulture));
        public static int GetInt(string key, int defaultValue = 0) =>
            Values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) =>
            Values.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
    }

    public enum RuntimePlatform { WindowsPlayer, OSXPlayer, LinuxPlayer, Android, IPhonePlayer, WindowsEditor }

    public static class Application
    {
        static readonly string defaultRoot = Path.Combine(Path.GetTempPath(), "walkthrough-player");
        public static string persistentDataPath = Path.Combine(defaultRoot, "persistent");
        public static string streamingAssetsPath = Path.Combine(defaultRoot, "StreamingAssets");
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static string productName = "Walkthrough";
        public static int targetFrameRate = -1;

        /// <summary>Every address the app asked the device to open, for the host to read.</summary>
        public static readonly List<string> OpenedURLs = new List<string>();

        /// <summary>How often the app asked to quit.</summary>
        public static int QuitRequests;

        internal static void Reset()
        {
            OpenedURLs.Clear();
            QuitRequests = 0;
            targetFrameRate = -1;
        }

        /// <summary>
        /// Only records the address, unlike Unity, which hands it to the device to open.
        /// </summary>
        public static void OpenURL(string url) => OpenedURLs.Add(url);

        /// <summary>
        /// Only counts the request, unlike Unity, where the player shuts down, so code after Quit
        /// keeps running here.
        /// </summary>
        public static void Quit() => QuitRequests++;
    }

    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = LandscapeLeft }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public struct Resolution
    {
    }

    public static class Screen
    {
        static ScreenOrientation requested;

        public static int width = 1280, height = 720;
        public static int sleepTimeout = SleepTimeout.SystemSetting;

        /// <summary>The way the host holds the device; what orientation reads under AutoRotation.</summary>
        public static ScreenOrientation deviceOrientation = ScreenOrientation.LandscapeLeft;

        internal static void Reset()
        {
            width = 1280;
            height = 720;
            requested = ScreenOrientation.Unknown;
            deviceOrientation = ScreenOrientation.LandscapeLeft;
            sleepTimeout = SleepTimeout.SystemSetting;
        }

        public static ScreenOrientation orientation
        {
            get => requested == ScreenOrientation.AutoRotation || requested == ScreenOrientation.Unknown ? deviceOrientation : requested;
            set => requested = value;
        }

        /// <summary>
        /// An empty value with no width, height or refresh rate, unlike Unity's, which describes
        /// the display's current mode.
        /// </summary>
        public static Resolution currentResolution => new Resolution();
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Fixed at "PC" on any machine, unlike Unity, which reports the device's model.
        /// </summary>
        public static string deviceModel = "PC";
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public Vector2 deltaPosition;
        public TouchPhase phase;
    }

    public enum KeyCode { None, Escape, Space, Return, Mouse0 }

    public class Gyroscope
    {
        public bool enabled;
        public Quaternion attitude = Quaternion.identity;
    }

    /// <summary>The device's input: state that the host sets for the frames it runs.</summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static Vector3 mousePosition;
        public static readonly bool[] mouseButtons = new bool[3];
        public static readonly bool[] mouseButtonsDown = new bool[3];
        public static readonly bool[] mouseButtonsUp = new bool[3];
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static readonly Gyroscope gyro = new Gyroscope();

        /// <summary>Press and release edges last one frame.</summary>
        internal static void EndFrame()
        {
            Array.Clear(mouseButtonsDown, 0, 3);
            Array.Clear(mouseButtonsUp, 0, 3);
        }

        internal static void Reset()
        {
            touches = new Touch[0];
            mousePosition = Vector3.zero;
            Array.Clear(mouseButtons, 0, 3);
            EndFrame();
            keys.Clear();
            gyro.enabled = false;
            gyro.attitude = Quaternion.identity;
        }

        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static bool GetMouseButton(int button) => mouseButtons[button];
        public static bool GetMouseButtonDown(int button) => mouseButtonsDown[button];
        public static bool GetMouseButtonUp(int button) => mouseButtonsUp[button];
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    public static class Resources
    {
        /// <summary>
        /// Unloads nothing and returns an operation that is already done, unlike Unity, whose
        /// operation completes once unused assets are freed.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() => new AsyncOperation { isDone = true, progress = 1 };
    }

    public static class Caching
    {
        /// <summary>
        /// Clears nothing and always reports success.
        /// </summary>
        public static bool ClearCache() => true;
    }

    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

    public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }

    public static class Handheld
    {
        /// <summary>The last movie handed to the device player.</summary>
        public static string PlayedMovie;

        internal static void Reset() => PlayedMovie = null;

        public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
        {
            // Only records the path: no movie plays, and the colour and both modes are ignored,
            // unlike Unity, which plays it full screen on the handheld.
            PlayedMovie = path;
            return true;
        }
    }

    public static class GUI
    {
        /// <summary>The labels drawn in this frame's OnGUI.</summary>
        public static readonly List<string> Labels = new List<string>();

        internal static void Reset() => Labels.Clear();

        /// <summary>
        /// Only records the text and ignores the position, so nothing is drawn.
        /// </summary>
        public static void Label(Rect position, string text) => Labels.Add(text);
    }

    /// <summary>Android's Java classes are not here: each call is recorded as "Class.method(args)".</summary>
    public class AndroidJavaObject
    {
        public static readonly List<string> Calls = new List<string>();
        protected readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            Record("new", args);
        }

        protected void Record(string member, object[] args) =>
            Calls.Add(className + "." + member + "(" + string.Join(", ", args.Select(a => a?.ToString())) + ")");

        public void Call(string method, params object[] args) => Record(method, args);

        public T Call<T>(string method, params object[] args)
        {
            Record(method, args);
            return Result<T>(method);
        }

        public T GetStatic<T>(string field)
        {
            Record(field, new object[0]);
            return Result<T>(field);
        }

        T Result<T>(string member) =>
            typeof(T) == typeof(string) ? (T)(object)(className + "." + member) :
            typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + member) : default;

        public override string ToString() => className;
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        /// <summary>
        /// Records a "new" call, unlike Unity, whose AndroidJavaClass only looks up the class and
        /// constructs nothing.
        /// </summary>
        public AndroidJavaClass(string className) : base(className) { }
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        public Material() { }
        public Material(string name) { this.name = name; }
        public void SetFloat(string property, float value) => floats[property] = value;
        public float GetFloat(string property) => floats.TryGetValue(property, out float v) ? v : 0;
    }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class Sprite : Object { }

    public class Font : Object { }

    public class Skybox : Behaviour
    {
        public Material material;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class MeshRenderer : Renderer { }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class SphereCollider : Collider { }

    public class BoxCollider : Collider { }

    public class MeshCollider : Collider { }

    public class Camera : Behaviour { }

    public class Canvas : Behaviour
    {
        public int sortingOrder;
    }

    public class Animator : Behaviour
    {
        /// <summary>The state last asked for by Play.</summary>
        public string currentState;
        public void Play(string stateName) => currentState = stateName;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
    }
}

namespace UnityEngine.AI
{
    /// <summary>No navigation mesh is baked here: the agent walks straight to its destination at its speed.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public Vector3 destination { get; private set; }
        public bool hasPath { get; private set; }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            return true;
        }

        void Update()
        {
            if (!hasPath) return;
            transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
            if (transform.position == destination) hasPath = false;
        }
    }
}
