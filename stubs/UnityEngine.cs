// A plain stand-in for the Unity engine (with its Social and Advertisements calls), written for the
// game's UI scripts and the example host: only the members they call. It does no physics,
// rendering or animation. Engine plays the player loop: Awake after the scene or a prefab is
// wired, then one Frame() call runs Start once and Update on each live, active, enabled behaviour.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Dead(Object o)
        {
            return o is null || o.destroyed;
        }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            return ReferenceEquals(a, b) || (Dead(a) && Dead(b));
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static Object Instantiate(Object original)
        {
            // Only a Prefab from Resources.Load can be copied here, because anything else fails
            // the cast, whereas Unity's Instantiate clones any object.
            GameObject copy = ((Prefab)original).build();
            Engine.Wake();
            return copy;
        }

        public static void DestroyImmediate(Object obj)
        {
            // Given a component, this stub destroys its whole GameObject and all descendants;
            // Unity's DestroyImmediate on a component removes only that component.
            GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
            if (go.destroyed)
            {
                return;
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                DestroyImmediate(child.gameObject);
            }
            go.transform.parent = null;
            go.destroyed = true;
            go.components.ForEach(c => c.destroyed = true);
            Engine.objects.Remove(go);
        }
    }
#pragma warning restore CS0660, CS0661

    /// <summary>What Resources.Load gives for a registered prefab path: Instantiate builds a fresh copy.</summary>
    class Prefab : Object
    {
        internal Func<GameObject> build;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool active
        {
            get { return activeSelf; }
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return GetComponents<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            return GetComponentsInChildren<T>().FirstOrDefault();
        }

        /// <summary>This object's and its active descendants' components, depth first.</summary>
        public T[] GetComponentsInChildren<T>()
        {
            return GetComponents<T>().Concat(transform.children.Where(c => c.gameObject.activeSelf)
                .SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
        }

        public void SetActiveRecursively(bool value)
        {
            activeSelf = value;
            foreach (Transform child in transform.children)
            {
                child.gameObject.SetActiveRecursively(value);
            }
        }

        /// <summary>Calls the named method, private ones included, on every MonoBehaviour of this object.</summary>
        public void SendMessage(string methodName)
        {
            // A method name that no behaviour defines is silently ignored here, whereas Unity's
            // SendMessage by default logs an error when nothing receives it.
            foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
            {
                behaviour.Call(methodName);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return gameObject.GetComponentsInChildren<T>();
        }
    }

    public class Transform : Component
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition = Vector3.zero;
        public Vector3 localScale = Vector3.one;

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get { return _parent; }
            set
            {
                Vector3 world = position;
                _parent?.children.Remove(this);
                _parent = value;
                _parent?.children.Add(this);
                position = world;
            }
        }

        public Vector3 position
        {
            // Parents add only their position: unlike Unity, their rotation and scale are ignored,
            // so under a parent at (1,0,0) a local (2,0,0) is world (3,0,0).
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        internal void Call(string methodName)
        {
            for (Type type = GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (method != null)
                {
                    method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
                    return;
                }
            }
        }
    }

    /// <summary>The host's side of the engine: the live objects, scene loading and the frame loop.</summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();

        /// <summary>Destroys every live object, builds the new scene, then awakes it.</summary>
        public static void LoadScene(Action build)
        {
            objects.ToList().ForEach(Object.DestroyImmediate);
            build();
            Wake();
        }

        internal static void Wake()
        {
            // This stub also wakes behaviours on inactive objects, whereas Unity calls Awake only
            // once an object is active.
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.awoken))
            {
                behaviour.awoken = true;
                behaviour.Call("Awake");
            }
        }

        /// <summary>Start once then Update on each running behaviour; those created meanwhile start in the same frame.</summary>
        public static void Frame()
        {
            Wake();
            Input.down = Input.pressed;
            Input.pressed = null;
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                StartOnce(behaviour);
                if (Runs(behaviour))
                {
                    behaviour.Call("Update");
                }
            }
            for (List<MonoBehaviour> fresh; (fresh = Behaviours().Where(b => !b.started && Runs(b)).ToList()).Count > 0;)
            {
                fresh.ForEach(StartOnce);
            }
            Input.down = null;
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
        }

        static bool Runs(MonoBehaviour behaviour)
        {
            return behaviour != null && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
        }

        static void StartOnce(MonoBehaviour behaviour)
        {
            if (Runs(behaviour) && !behaviour.started)
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public float magnitude { get { return MathF.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

        public static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
    }

    /// <summary>Screen and world differ by the camera's position and the screen centre.</summary>
    public class Camera : Behaviour
    {
        static Vector3 centre { get { return new Vector3(Screen.width / 2f, Screen.height / 2f, 0); } }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return position - transform.position + centre;
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return position - centre + transform.position;
        }
    }

    public class SpriteRenderer : Component { }

    public class TrailRenderer : Component { }

    public class Collider : Component { }

    public class TextMesh : Component
    {
        public string text;
        public Color color = Color.white;
    }

    public static class Screen
    {
        /// <summary>
        /// These are writable fields here, so the host can set the size; in Unity they are
        /// read-only properties.
        /// </summary>
        public static int width, height;
    }

    /// <summary>
    /// Only Escape exists here, unlike Unity's full key list, so a key command naming any other key
    /// fails to parse.
    /// </summary>
    public enum KeyCode { Escape }

    /// <summary>The host presses a key; it reads as down for the next frame only.</summary>
    public static class Input
    {
        internal static KeyCode? pressed, down;

        public static void Press(KeyCode key)
        {
            pressed = key;
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down == key;
        }
    }

    public static class Application
    {
        /// <summary>Set by Quit; the host ends when it reads true.</summary>
        public static bool quitRequested;

        public static void Quit()
        {
            // This only sets the flag, whereas Unity's Application.Quit ends the player.
            quitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public class HideInInspector : Attribute { }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
        }
    }

    /// <summary>Prefabs the host registered by path, else Resources/PATH.json beside the program as a TextAsset.</summary>
    public static class Resources
    {
        static readonly Dictionary<string, Prefab> prefabs = new Dictionary<string, Prefab>();

        public static void Register(string path, Func<GameObject> build)
        {
            prefabs[path] = new Prefab { name = path, build = build };
        }

        public static Object Load(string path)
        {
            if (prefabs.TryGetValue(path, out Prefab prefab))
            {
                return prefab;
            }
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
        }
    }

    public static class Social
    {
        public static void ShowAchievementsUI()
        {
            Console.WriteLine("Social: achievements UI shown");
        }

        public static void ShowLeaderboardUI()
        {
            Console.WriteLine("Social: leaderboard UI shown");
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    /// <summary>No ad is shown: each video reports Finished, unless a test's own call set nextResult.</summary>
    public static class Advertisement
    {
        public static ShowResult nextResult = ShowResult.Finished;

        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = nextResult;
            nextResult = ShowResult.Finished;
            Console.WriteLine("Ad video " + placementId + ": " + result);
            options.resultCallback(result);
        }
    }
}
