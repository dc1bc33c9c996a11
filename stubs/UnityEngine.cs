// Stand-in of the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only what the
// game's scripts call, plus the engine's own part that makes those calls happen: the player loop, scaled
// time, invokes and coroutines, triggers and scene loading. There is no physics or rendering: the host
// says when two objects start or stop touching, and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class Collider : Component { }
    public class BoxCollider : Collider { }
    public class Rigidbody : Component { }

    /// <summary>
    /// SetBool stores nothing and plays no animation, unlike Unity, where it sets the Animator
    /// parameter that drives transitions.
    /// </summary>
    public class Animator : Component
    {
        // No animation is played here.
        public void SetBool(string name, bool value) { }
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parent_transform;
        public Transform parent { get => parent_transform; set => SetParent(value); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public void SetParent(Transform parent)
        {
            parent_transform?.children.Remove(this);
            parent_transform = parent;
            parent?.children.Add(this);
        }
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour) Engine.behaviours.Add(behaviour);
            return component;
        }

        // Sends a message to every script on this object, as the engine does.
        internal void Send(string method, params object[] args)
        {
            if (activeInHierarchy)
                foreach (var behaviour in components.OfType<MonoBehaviour>().ToList()) Engine.Call(behaviour, method, args);
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, due = Engine.now + time, rate = repeatRate });

        // Runs the coroutine to its first yield now, as the engine does, and resumes it from the loop.
        public void StartCoroutine(string methodName)
        {
            var timer = new Engine.Timer { owner = this, routine = (IEnumerator)Engine.Call(this, methodName) };
            if (timer.routine != null && Engine.Resume(timer)) Engine.timers.Add(timer);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    /// <summary>
    /// Values live only in memory for this process and are shared by every test, unlike Unity,
    /// which saves PlayerPrefs to disk.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>
        /// Only prints "open" and the address, where Unity would open it in a browser.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("open " + url);
        /// <summary>
        /// Only sets Engine.quit, which the host's read loop checks; Unity would close the running
        /// player.
        /// </summary>
        public static void Quit() => Engine.quit = true;
    }

    /// <summary>The engine's own part, driven by the host: scenes, frames and contacts.</summary>
    public static class Engine
    {
        internal class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public double due;
            public float rate;
        }

        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Timer> timers = new List<Timer>();
        static readonly List<(GameObject a, GameObject b)> contacts = new List<(GameObject, GameObject)>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static string pending;
        internal static double now;
        public static string scene;
        public static bool quit;

        public static void Register(string name, Action build) => scenes[name] = build;

        internal static void Load(string name)
        {
            if (scenes.ContainsKey(name)) pending = name;
            else Console.WriteLine("no scene named " + name);
        }

        public static void Frame(float seconds)
        {
            if (pending != null)
            {
                objects.Clear();
                behaviours.Clear();
                timers.Clear();
                contacts.Clear();
                scene = pending;
                pending = null;
                scenes[scene]();
            }
            for (bool again = true; again;)
            {
                again = false;
                foreach (var behaviour in behaviours.ToList())
                    if (!behaviour.started && behaviour.gameObject.activeInHierarchy)
                    {
                        behaviour.started = again = true;
                        Call(behaviour, "Start");
                    }
            }
            now += seconds * Time.timeScale;
            if (Time.timeScale > 0)
                foreach (var (a, b) in contacts.ToList())
                {
                    a.Send("OnTriggerStay", Collider(b));
                    b.Send("OnTriggerStay", Collider(a));
                }
            foreach (var behaviour in behaviours.ToList())
                if (behaviour.started && behaviour.gameObject.activeInHierarchy) Call(behaviour, "Update");
            foreach (var timer in timers.ToList())
            {
                if (timer.due > now + 1e-6 || !timer.owner.gameObject.activeInHierarchy) continue;
                bool keep = timer.rate > 0;
                if (timer.routine != null) keep = Resume(timer);
                else Call(timer.owner, timer.method);
                timer.due += timer.rate;
                if (!keep) timers.Remove(timer);
            }
        }

        public static void Touch(GameObject a, GameObject b)
        {
            if (contacts.Contains((a, b)) || contacts.Contains((b, a))) return;
            contacts.Add((a, b));
            a.Send("OnTriggerEnter", Collider(b));
            b.Send("OnTriggerEnter", Collider(a));
        }

        public static void Part(GameObject a, GameObject b)
        {
            if (!contacts.Remove((a, b)) && !contacts.Remove((b, a))) return;
            a.Send("OnTriggerExit", Collider(b));
            b.Send("OnTriggerExit", Collider(a));
        }

        static Collider Collider(GameObject o) => o.GetComponent<Collider>() ?? o.AddComponent<Collider>();

        internal static bool Resume(Timer timer)
        {
            try
            {
                if (!timer.routine.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Report(e);
                return false;
            }
            timer.due = now + (timer.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            return true;
        }

        // Calls a script's method by name, private ones included; an exception is printed and the loop goes on.
        internal static object Call(MonoBehaviour behaviour, string method, params object[] args)
        {
            try
            {
                return behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return null;
            }
        }

        static void Report(Exception e) => Console.WriteLine($"{e.GetType().Name}: {e.Message}");
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.Load(sceneName);
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// onClick and the pointer callbacks are plain delegates set by the host, unlike Unity's event
    /// objects that take listeners, and interactable is only checked by the host's click command.
    /// </summary>
    public class Button : Component
    {
        public bool interactable = true;
        public Action onClick, onPointerDown, onPointerUp;
    }

    public class Image : Component
    {
        float fill = 1;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
    }

    public class Text : Component
    {
        public string text;
    }
}
