// Stand-in for the Unity engine (UnityEngine), which does not run here: the members that the
// scripts in src/ call, and the frame loop, timed calls, coroutines and scene loads that they rely
// on, driven by the example host. It renders nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
    public class Object
    {
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null);
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        bool active = true;
        public string name;
        public readonly Transform transform;

        /// <summary>A new object belongs to the open scene, as in Unity.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        /// <summary>The object itself first, then its children.</summary>
        public T GetComponentInChildren<T>() => GetComponent<T>() is T found ? found
            : Engine.objects.Where(o => o.transform.parent == transform).Select(o => o.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        internal IEnumerable<MonoBehaviour> behaviours => components.OfType<MonoBehaviour>();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z);
    }

    public struct Quaternion
    {
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Calls the named method of this script once that much scaled game time has passed.</summary>
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));

        /// <summary>Runs the routine to its first yield now, then a step each frame.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Engine.coroutines.Add((this, routine, Engine.frame));
        }

        internal void Call(string methodName) =>
            GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    /// <summary>The saved game: ints and floats by key, kept in a file when the host names one.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        /// <summary>For the host: loads the saved game from the file, or starts empty and in memory only with null.</summary>
        public static void Open(string path)
        {
            values.Clear();
            file = path;
            if (path != null && File.Exists(path))
                foreach (var fields in File.ReadAllLines(path).Select(line => line.Split('\t')))
                    values[fields[1]] = fields[0] == "f" ? (object)float.Parse(fields[2], CultureInfo.InvariantCulture) : int.Parse(fields[2], CultureInfo.InvariantCulture);
        }

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);

        static void Set(string key, object value)
        {
            values[key] = value;
            if (file != null)
                File.WriteAllLines(file, values.Select(p => (p.Value is float ? "f\t" : "i\t") + p.Key + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Application
    {
        public static int loadedLevel;
        /// <summary>For the host: set by Quit, which ends the run; the player runs no frame after it.</summary>
        public static bool quitRequested;

        public static void OpenURL(string url) => Console.WriteLine("Opening " + url);

        public static void Quit()
        {
            quitRequested = true;
            Console.WriteLine("Quitting the game");
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Mathf
    {
        public static float Floor(float f) => (float)Math.Floor(f);
        public static float Clamp01(float value) => value < 0 ? 0 : value > 1 ? 1 : value;
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => generator.Next(minInclusive, maxExclusive);
    }

    public class AsyncOperation
    {
        internal int sceneIndex;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    /// <summary>
    /// The player loop, for the host: the open scene's objects, the timed calls and coroutines of
    /// their scripts, and the scene load in progress.
    /// </summary>
    public static class Engine
    {
        public const float FrameSeconds = 1 / 16f;
        /// <summary>Builds the scene of a build index; the host sets it.</summary>
        public static Action<int> buildScene;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour by, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<(MonoBehaviour by, IEnumerator routine, int frame)> coroutines = new List<(MonoBehaviour, IEnumerator, int)>();
        internal static double time;
        internal static int frame;
        public static AsyncOperation loading { get; internal set; }

        /// <summary>A new run: the state a fresh start of the game has.</summary>
        public static void Reset()
        {
            time = frame = 0;
            loading = null;
            Time.timeScale = AudioListener.volume = 1;
            Application.quitRequested = false;
            Advertisement.isInitialized = false;
        }

        /// <summary>Drops the open scene's objects with their timed calls and coroutines, and builds scene index.</summary>
        public static void Open(int index)
        {
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            Application.loadedLevel = index;
            buildScene(index);
        }

        /// <summary>One frame: the load goes on, then Start once and Update on each active script, then due timed calls and coroutine steps.</summary>
        public static void Frame()
        {
            if (Application.quitRequested)
                return;
            frame++;
            time += FrameSeconds * Time.timeScale;
            if (loading != null && loading.progress < 0.9f)
                loading.progress += 0.45f;
            else if (loading != null)
            {
                var done = loading;
                loading = null;
                Open(done.sceneIndex);
                done.progress = 1;
                done.isDone = true;
            }
            var scripts = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.behaviours).ToList();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
            foreach (var script in scripts)
                script.Call("Update");
            foreach (var call in invokes.Where(i => i.due <= time).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(call);
                call.by.Call(call.method);
            }
            foreach (var step in coroutines.Where(c => c.frame < frame).ToList())
                if (!step.routine.MoveNext())
                    coroutines.Remove(step);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The load reports progress over two frames, and the next frame opens the scene.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) =>
            Engine.loading = new AsyncOperation { sceneIndex = sceneBuildIndex };
    }
}
