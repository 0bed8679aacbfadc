// A headless stand-in for the Unity engine: the host's part, which builds the scenes, runs the frames and passes on the input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static string Scene;
        public static string NextScene;
        public static bool Quit;
        public static List<string> Sounds = new List<string>();
        static Dictionary<(Type, string), MethodInfo> callbacks = new Dictionary<(Type, string), MethodInfo>();
        static bool mouseDown;
        static bool held;
        static GameObject pressed;

        // The objects of the scene go, DontDestroyOnLoad ones stay, and the scene's builder makes the new one.
        public static void Load(string scene)
        {
            NextScene = null;
            foreach (var g in GameObject.all.ToList())
            {
                if (!g.keep)
                {
                    Object.Destroy(g);
                }
            }
            Scene = scene;
            Scenes[scene]();
            Wake();
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            foreach (var source in Live<AudioSource>().Where(s => s.isPlaying))
            {
                // Sources never stop here: time grows and isPlaying stays true, while Unity stops
                // a clip that is not looping at its end.
                source.time += deltaTime;
            }
            if (mouseDown && !held)
            {
                held = true;
                pressed = BoxCollider2D.At(Camera.main.ScreenToWorldPoint(Input.mousePosition)).FirstOrDefault()?.gameObject;
                Send(pressed, "OnMouseDown");
            }
            else if (mouseDown)
            {
                Send(pressed, "OnMouseDrag");
            }
            else if (held)
            {
                held = false;
                Send(pressed, "OnMouseUp");
            }
            var behaviours = Live<MonoBehaviour>().Where(b => b.enabled).ToList();
            foreach (var b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in behaviours.Where(b => b.enabled && !b.destroyed))
            {
                Call(b, "Update");
            }
            Input.keys.Clear();
            if (NextScene != null)
            {
                Load(NextScene);
            }
        }

        public static void Mouse(Vector2 point, bool down)
        {
            Input.mousePosition = Camera.main.WorldToScreenPoint(point);
            mouseDown = down;
        }

        public static void Key(KeyCode key)
        {
            Input.keys.Add(key);
        }

        public static IEnumerable<T> Live<T>()
        {
            return GameObject.all.Where(g => g.Live).SelectMany(g => g.components).OfType<T>().ToList();
        }

        internal static void Wake()
        {
            foreach (var b in Live<MonoBehaviour>().Where(b => !b.awake))
            {
                b.awake = true;
                Call(b, "Awake");
            }
        }

        static void Send(GameObject target, string callback)
        {
            if (!target)
            {
                return;
            }
            foreach (var b in target.components.OfType<MonoBehaviour>().ToList())
            {
                Call(b, callback);
            }
        }

        // The most derived method of that name, whatever its access; an exception is logged and the frame goes on.
        internal static void Call(MonoBehaviour b, string callback)
        {
            if (!callbacks.TryGetValue((b.GetType(), callback), out var method))
            {
                for (var t = b.GetType(); method == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    method = t.GetMethod(callback, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                callbacks[(b.GetType(), callback)] = method;
            }
            try
            {
                // A callback that returns IEnumerator only creates its enumerator here, so its
                // body never runs, unlike Unity, which runs such a Start as a coroutine.
                method?.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }
}
