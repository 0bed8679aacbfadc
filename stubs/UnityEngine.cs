// A headless stand-in for the Unity engine: only the members that the game's scripts call, no rendering.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o)
        {
            // Only this conversion knows about destruction; == is not overloaded here, so a
            // destroyed object still compares unequal to null, unlike Unity.
            return o is not null && !o.destroyed;
        }

        public static GameObject Instantiate(GameObject original)
        {
            return Instantiate(original, original.transform.position, Quaternion.identity);
        }

        // Copies the object with its children and components; references inside the copy point at the copy.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            // The copy keeps the original's parent and ignores rotation, while Unity's Instantiate
            // without a parent argument puts the copy at the root; lists and other references that
            // are not Objects stay shared, while Unity copies serialized lists.
            var copies = new Dictionary<Object, Object>();
            foreach (var g in GameObject.all.Where(g => g.IsIn(original)).ToList())
            {
                copies[g] = (Object)g.MemberwiseClone();
                GameObject.all.Add((GameObject)copies[g]);
                foreach (var c in g.components)
                {
                    copies[c] = (Object)c.MemberwiseClone();
                }
            }
            foreach (var o in copies.Values)
            {
                for (var t = o.GetType(); t != null; t = t.BaseType)
                {
                    foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                    {
                        if (f.GetValue(o) is Object v && copies.TryGetValue(v, out var copy))
                        {
                            f.SetValue(o, copy);
                        }
                    }
                }
                if (o is GameObject g)
                {
                    g.components = g.components.Select(c => (Component)copies[c]).ToList();
                }
            }
            var root = (GameObject)copies[original];
            root.prefab = false;
            root.transform.position = position;
            Host.Wake();
            return root;
        }

        public static void Destroy(Object obj)
        {
            // Destruction is immediate here, while Unity waits until after the current Update
            // loop.
            if (!obj)
            {
                return;
            }
            if (obj is GameObject g)
            {
                GameObject.all.Remove(g);
                foreach (var child in GameObject.all.Where(x => x.transform.parent == g.transform).ToList())
                {
                    Destroy(child);
                }
                g.components.ForEach(Gone);
            }
            else
            {
                ((Component)obj).gameObject.components.Remove((Component)obj);
            }
            Gone(obj);
        }

        static void Gone(Object obj)
        {
            obj.destroyed = true;
            if (obj is MonoBehaviour b && b.awake)
            {
                Host.Call(b, "OnDestroy");
            }
        }

        /// <summary>
        /// A component passed here throws an invalid cast, while Unity keeps the component's
        /// GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).keep = true;
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> all = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        internal bool keep;
        public Transform transform;
        public int layer;
        public bool prefab;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            all.Add(this);
        }

        /// <summary>
        /// Awake is not called here but by Host.Wake at the next Load or Instantiate, while Unity
        /// calls it during AddComponent on an active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.gameObject = this;
            if (c is Transform t)
            {
                components.Remove(transform);
                transform = t;
            }
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            results.AddRange(components.OfType<T>());
        }

        /// <summary>
        /// Only the flag changes: no OnEnable or OnDisable is sent, unlike Unity.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        // In the scene, active with all its parents and not a prefab.
        internal bool Live
        {
            get { return activeSelf && !prefab && (transform.parent == null || transform.parent.gameObject.Live); }
        }

        internal bool IsIn(GameObject root)
        {
            return this == root || (transform.parent != null && transform.parent.gameObject.IsIn(root));
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public void GetComponents<T>(List<T> results)
        {
            gameObject.GetComponents(results);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake;
        internal bool started;
    }

    public class Transform : Component
    {
        Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            // Parents add only their position; rotation and localScale are ignored, unlike Unity.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                var p = position;
                parentTransform = value;
                position = p;
            }
        }
    }

    public class RectTransform : Transform
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float time;
        public bool isPlaying;

        public void Play()
        {
            time = 0;
            isPlaying = true;
            Host.Sounds.Add(clip.name);
        }
    }

    public class BoxCollider2D : Behaviour
    {
        public Vector2 size = new Vector2(1, 1);

        // The enabled colliders of the scene under a point, the front-most (lowest z) first.
        internal static IEnumerable<BoxCollider2D> At(Vector2 point)
        {
            return Host.Live<BoxCollider2D>()
                .Where(c => c.enabled && Mathf.Abs(point.x - c.transform.position.x) <= c.size.x / 2 && Mathf.Abs(point.y - c.transform.position.y) <= c.size.y / 2)
                .OrderBy(c => c.transform.position.z).ToList();
        }
    }

    public struct RaycastHit2D
    {
        public BoxCollider2D collider;
    }

    public static class Physics2D
    {
        // A point test: the first collider under origin on one of the mask's layers.
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            // Direction and distance are ignored, while in Unity a ray along direction up to
            // distance can hit colliders away from origin.
            return new RaycastHit2D { collider = BoxCollider2D.At(origin).FirstOrDefault(c => (layerMask & 1 << c.gameObject.layer) != 0) };
        }
    }

    public static class LayerMask
    {
        static List<string> layers = new List<string> { "Default" };

        public static int NameToLayer(string layerName)
        {
            // An unknown name is added and given the next index, while Unity returns -1 for a
            // layer that is not defined.
            if (!layers.Contains(layerName))
            {
                layers.Add(layerName);
            }
            return layers.IndexOf(layerName);
        }

        public static int GetMask(string layerName)
        {
            return 1 << NameToLayer(layerName);
        }
    }

    // An orthographic camera at the origin showing 10 units of height on a 1920x1080 screen.
    public class Camera
    {
        public static Camera main = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            return new Vector3((p.x - Screen.width / 2) / 108f, (p.y - 540) / 108f, p.z - 10);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            return new Vector3(p.x * 108 + Screen.width / 2, p.y * 108 + 540, p.z + 10);
        }
    }

    public static class Screen
    {
        public static int width = 1920;
    }

    public enum KeyCode
    {
        A,
        D
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return keys.Contains(key);
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Application
    {
        public static void Quit()
        {
            Host.Quit = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.Error.WriteLine("Warning: " + message);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    public static class Mathf
    {
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static float Min(float a, float b)
        {
            return Math.Min(a, b);
        }

        public static float Max(float a, float b)
        {
            return Math.Max(a, b);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public struct Vector2
    {
        public float x;
        public float y;
        public static Vector2 zero;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static float Distance(Vector2 a, Vector2 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;
        public static Color white = new Color(1, 1, 1, 1);
        public static Color black = new Color(0, 0, 0, 1);

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color Lerp(Color a, Color b, float t)
        {
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
    }
}

namespace UnityEngine.UI
{
    public class RawImage : Behaviour
    {
        public Color color = Color.white;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene goes at the end of the frame.
        public static void LoadScene(string sceneName)
        {
            Host.NextScene = sceneName;
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text = "";
        public UnityEngine.Color color = UnityEngine.Color.white;
    }
}
