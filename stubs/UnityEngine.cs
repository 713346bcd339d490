// Stand-in for the Unity engine, the host that loads the scripts in src/. It is not Unity: it holds
// only the members that the scripts call, and, in Engine, the engine's own part of running them
// (the scene's objects, the lifecycle, scene loads, input, the PlayerPrefs file) that example/ drives.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum KeyCode { Escape }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        // Approximate, as in Unity: equal when less than 1e-5 apart.
        public static bool operator ==(Vector3 a, Vector3 b) { var d = a - b; return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f; }
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && this == v;
        public override int GetHashCode() => (x, y, z).GetHashCode();
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        // A copy of a prefab at its own local position, under parent when one is given.
        public static Object Instantiate(Object original, Transform parent = null)
        {
            var copy = new GameObject(original.name + "(Clone)");
            copy.transform.SetParent(parent);
            copy.transform.localPosition = ((GameObject)original).transform.localPosition;
            return copy;
        }

        public static void Destroy(Object obj, float t = 0f) => Engine.doomed.Add(((GameObject)obj, Engine.time + t));

        public static void DontDestroyOnLoad(Object obj) => ((GameObject)obj).kept = true;
    }

    public class Sprite : Object { }

    public class Material : Object { }

    public class AudioClip : Object { }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class MonoBehaviour : Component { }

    public class SkinnedMeshRenderer : Component { public Material material; }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
            if (AudioListener.volume > 0) Engine.Print("sound " + clip.name);
        }
    }

    public static class AudioListener { public static float volume = 1; }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition, eulerAngles;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        // Keeps the local position.
        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public void Rotate(Vector3 eulers) => eulerAngles += eulers;
    }

    public class GameObject : Object
    {
        public string tag;
        public bool activeSelf = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        // Made in the active scene.
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Its own and its active children's, depth first.
        public T[] GetComponentsInChildren<T>() => !activeInHierarchy ? new T[0]
            : components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

        public static GameObject Find(string name) => Engine.Live.FirstOrDefault(g => g.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Live.FirstOrDefault(g => g.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live.Where(g => g.tag == tag).ToArray();
    }

    public static class Resources
    {
        // Finds Resources/PATH.* beside the build: a .prefab gives a GameObject outside the scene, a
        // .mat a Material, named by the path; null where there is none.
        public static Object Load(string path, Type systemTypeInstance = null)
        {
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            var file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null) return null;
            if (file.EndsWith(".mat")) return new Material { name = path };
            var prefab = new GameObject(path);
            Engine.objects.Remove(prefab);
            return prefab;
        }
    }

    // Kept in a text file, key=value a line: $PLAYERPREFS, else playerprefs.txt.
    public static class PlayerPrefs
    {
        internal static Dictionary<string, string> values;

        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";

        static Dictionary<string, string> Values => values ??= !File.Exists(FilePath) ? new Dictionary<string, string>()
            : File.ReadLines(FilePath).Where(l => l.Contains('=')).ToDictionary(l => l.Split('=')[0], l => l.Substring(l.IndexOf('=') + 1));

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) ? int.Parse(v) : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) ? v : defaultValue;
        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition => Engine.mouse;
        public static bool GetMouseButtonDown(int button) => button == 0 && Engine.pressed;
        public static bool GetMouseButton(int button) => button == 0 && Engine.touching;
        public static bool GetKey(KeyCode key) => Engine.keys.Contains(key);
    }

    public static class Screen { public static int height => 1200; }

    public static class Application
    {
        public static void Quit() { Engine.quit = true; Engine.Print("quit"); }
        public static void OpenURL(string url) => Engine.Print("url " + url);
    }

    public static class Debug { public static void Log(object message) => Engine.Print("log " + message); }

    // Not Unity's: the engine's running of the scene, driven by the host.
    public static class Engine
    {
        public static Action<string> build;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string scene, pending;
        public static bool quit, pressed, touching;
        public static Vector3 mouse;
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly List<(GameObject obj, double when)> doomed = new List<(GameObject, double)>();
        static int steps;

        internal static double time => steps * 0.02;
        internal static List<GameObject> Live => objects.Where(g => g.activeInHierarchy).ToList();

        public static void Print(string line) => Console.WriteLine(line);

        // Loads the scene asked for: the old scene's objects go but those kept, the new scene's are
        // built, then every Awake runs, then every Start.
        public static void Settle()
        {
            while (pending != null)
            {
                scene = pending;
                pending = null;
                objects.Where(g => !g.kept).ToList().ForEach(Kill);
                int old = objects.Count;
                build(scene);
                var built = objects.Skip(old).ToList();
                Print("scene " + scene);
                Call(built, "Awake");
                Call(built, "Start");
                Sweep();
            }
        }

        // A fixed step of 0.02 s, then Update; then what was destroyed and is due goes.
        public static void Frame()
        {
            Call(objects, "FixedUpdate");
            steps++;
            Call(objects, "Update");
            Sweep();
        }

        // A new start: no objects, no saved prefs read, sound on, no input.
        public static void Reset()
        {
            objects.ToList().ForEach(Kill);
            doomed.Clear();
            keys.Clear();
            PlayerPrefs.values = null;
            AudioListener.volume = 1;
            quit = pressed = touching = false;
        }

        // Calls a lifecycle method, private ones too, on the scripts of the active objects.
        static void Call(List<GameObject> among, string method)
        {
            foreach (var script in among.Where(g => !g.destroyed && g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
                script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
        }

        static void Sweep()
        {
            foreach (var d in doomed.Where(d => d.when <= time + 1e-9).ToList())
            {
                doomed.Remove(d);
                Kill(d.obj);
            }
        }

        static void Kill(GameObject g)
        {
            g.destroyed = true;
            g.components.ForEach(c => c.destroyed = true);
            objects.Remove(g);
            g.transform.children.ForEach(c => Kill(c.gameObject));
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }

    public class Image : Component
    {
        public Color color = new Color(1, 1, 1, 1);
        public Sprite sprite;
    }

    public class Button : Component
    {
        public bool interactable = true;
        // Not Unity's event: the host binds the scene's handler here.
        public Action onClick;

        public Image image => GetComponent<Image>();
    }

    public class Scrollbar : Component { public float value; }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current = new EventSystem();
        public GameObject currentSelectedGameObject;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }

    public static class SceneManager
    {
        // Takes effect when Engine.Settle runs, after the running command.
        public static void LoadScene(string sceneName) => Engine.pending = sceneName;
        public static Scene GetActiveScene() => new Scene { name = Engine.scene };
    }
}
