// Stand-in for the Unity engine's player loop and services: the current scene, one frame at a time
// (Start, Update, coroutines, OnGUI, OnRenderImage), Time, Input, Application, Screen, PlayerPrefs
// in memory, Resources from the Resources/ folder beside the program, and Debug on the console.
// Engine is the stand-in's own entry for the host; no script calls it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        static List<GameObject> objects = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double resumeAt, int frame)> coroutines = new List<(MonoBehaviour, IEnumerator, double, int)>();
        static readonly List<string> levels = new List<string>();
        static int scene, frameCount;
        static double clock;
        static readonly RenderTexture source = new RenderTexture(), destination = new RenderTexture();

        const float FrameLength = 1f / 60;
        public static string SceneName { get; private set; }
        // The level a script asked for with Application.LoadLevel, until the host builds it.
        public static string LevelToLoad { get; internal set; }
        // Every object of the current scene, active or not, in the order they were made.
        public static IEnumerable<GameObject> Objects => objects;

        // Ends the current scene and starts an empty one under that name; the host then fills it.
        public static void NewScene(string name)
        {
            EndScene();
            SceneName = name;
            LevelToLoad = null;
            if (!levels.Contains(name)) levels.Add(name);
        }

        internal static void EndScene()
        {
            objects = new List<GameObject>();
            scene++;
            coroutines.Clear();
        }

        internal static int LevelIndex(string name) => levels.IndexOf(name);
        internal static string LevelName(int index) => levels[index];
        internal static void Add(GameObject g) { g.scene = scene; objects.Add(g); }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            coroutines.Add((owner, routine, 0, frameCount));
            Advance(coroutines.Count - 1);
            return new Coroutine();
        }

        // Runs the routine up to its next yield and records when it resumes.
        static void Advance(int i)
        {
            var (owner, routine, _, _) = coroutines[i];
            bool more;
            try { more = routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { coroutines.RemoveAt(i); return; }
            double wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
            coroutines[i] = (owner, routine, clock + wait, frameCount);
        }

        static IEnumerable<MonoBehaviour> Running(int inScene) => objects.ToList()
            .Where(g => g.scene == inScene && g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<MonoBehaviour>().ToList())
            .Where(m => m.enabled && !m.destroyed && m.gameObject.scene == scene);

        // One frame of 1/60 s scaled by Time.timeScale; the input the host set lasts for this frame.
        public static void Frame()
        {
            int inScene = scene;
            Application.isPlaying = true;
            frameCount++;
            Time.deltaTime = FrameLength * Time.timeScale;
            clock += Time.deltaTime;
            Time.time = (float)clock;
            foreach (MonoBehaviour m in Running(inScene))
            {
                if (!m.started) { m.started = true; m.Call("Start"); }
                if (m.enabled && m.gameObject.scene == scene) m.Call("Update");
            }
            foreach (var c in coroutines.ToList())
            {
                int i = coroutines.IndexOf(c);
                if (i >= 0 && c.frame < frameCount && clock >= c.resumeAt - 1e-6 && c.owner.gameObject.activeInHierarchy) Advance(i);
            }
            foreach (MonoBehaviour m in Running(inScene)) if (m.started) m.Call("OnGUI");
            Camera main = Camera.main;
            if (main != null)
                foreach (MonoBehaviour m in main.gameObject.components.OfType<MonoBehaviour>().ToList())
                    if (m.enabled) m.Call("OnRenderImage", source, destination);
            Application.isPlaying = false;
            Input.Clear();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        static readonly HashSet<int> buttons = new HashSet<int>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition { get; private set; }

        // Stand-in only: the host's input for the next frame.
        public static void Press(int button, Vector3 position) { mousePosition = position; buttons.Add(button); }
        public static void Press(KeyCode key) => keys.Add(key);
        public static void Move(float dx, float dy) { axes["Mouse X"] = dx; axes["Mouse Y"] = dy; }

        internal static void Clear() { buttons.Clear(); keys.Clear(); axes.Clear(); }
        public static bool GetMouseButtonDown(int button) => buttons.Contains(button);
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;
    }

    public static class Application
    {
        public static bool isPlaying { get; internal set; }
        public static int loadedLevel => Engine.LevelIndex(Engine.SceneName);
        public static void LoadLevel(string name) { Engine.EndScene(); Engine.LevelToLoad = name; }
        public static void LoadLevel(int index) => LoadLevel(Engine.LevelName(index));
    }

    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
    }

    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, object> saved = new SortedDictionary<string, object>(StringComparer.Ordinal);
        // Stand-in only: what is saved, for the host to show.
        public static IEnumerable<KeyValuePair<string, object>> All => saved;
        static T Get<T>(string key, T defaultValue) => saved.TryGetValue(key, out object v) && v is T t ? t : defaultValue;
        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static void SetInt(string key, int value) => saved[key] = value;
        public static void SetFloat(string key, float value) => saved[key] = value;
        public static void SetString(string key, string value) => saved[key] = value;
        public static bool HasKey(string key) => saved.ContainsKey(key);
        public static void DeleteAll() => saved.Clear();
    }

    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            return File.Exists(file) ? new Texture { name = Path.GetFileNameWithoutExtension(file) } : null;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message, Object context) => Console.WriteLine("Warning: " + message + " (" + context?.name + ")");
        public static void LogException(Exception exception) => Console.WriteLine("Exception: " + exception.GetType().Name + ": " + exception.Message);
    }
}
