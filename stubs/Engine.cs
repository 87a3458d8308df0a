// Stand-in for the Unity engine, not Unity itself: the objects, components and frame loop that the
// game's scripts use, run by a host (example/) or a test through the class Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string ownName;
        public virtual string name { get { return ownName; } set { ownName = value; } }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            transform = AddComponent<RectTransform>();
            all.Add(this);
        }

        public Transform transform { get; private set; }
        public bool activeSelf { get; private set; }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Engine.ActiveChanged(this, !was);
        }

        /// <summary>Adds a component; a script added to an active object is enabled at once.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            component.gameObject = this;
            components.Add(component);
            var script = component as MonoBehaviour;
            if (script != null)
            {
                Engine.scripts.Add(script);
                // Unity also calls Awake here on an active object; this stub never calls Awake,
                // only OnEnable.
                if (activeInHierarchy) Engine.Send(script, "OnEnable");
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (var component in components)
                if (component is T) return (T)(object)component;
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (var component in components)
                if (component is T) found.Add((T)(object)component);
            return found.ToArray();
        }

        /// <summary>The first active object of that name, or null.</summary>
        public static GameObject Find(string name)
        {
            // Unity's GameObject.Find also takes a path with '/', walking the hierarchy; this stub
            // compares only whole names.
            foreach (var gameObject in all)
                if (gameObject.name == name && gameObject.activeInHierarchy) return gameObject;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get { return on; }
            set
            {
                bool was = on;
                on = value;
                // Unity calls OnDisable when a script is disabled; this setter sends nothing on
                // false.
                if (value && !was && this is MonoBehaviour && gameObject.activeInHierarchy) Engine.Send((MonoBehaviour)this, "OnEnable");
            }
        }

        public bool isActiveAndEnabled { get { return on && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartRoutine(this, routine); }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
        }

        /// <summary>Calls the method after time seconds, even if this object is inactive by then.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.calls.Add(new Engine.Call { target = this, method = methodName, due = Time.time + time });
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float wake;
        internal int frame;
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                bool was = gameObject.activeInHierarchy;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = world;
                if (was != gameObject.activeInHierarchy) Engine.ActiveChanged(gameObject, !was);
            }
        }

        /// <summary>The world position: the parent's position plus the local one.</summary>
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            // Unity's world position also applies the parents' rotation and scale; this stub only
            // adds the offsets.
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }
        public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers); }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }

    /// <summary>
    /// Not part of Unity: the host's side. Frame runs one frame as the engine does: Start once before
    /// a script's first Update, Update on each active and enabled script, then the coroutines and
    /// the calls of Invoke that are due. An exception is logged and the frame goes on.
    /// </summary>
    public static class Engine
    {
        internal class Call { public MonoBehaviour target; public string method; public float due; }

        internal static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        internal static readonly List<Call> calls = new List<Call>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static int frame;

        /// <summary>Clears every object, the time and the input, and reads the prefs from prefsFile.</summary>
        public static void Reset(string prefsFile)
        {
            GameObject.all.Clear();
            scripts.Clear();
            calls.Clear();
            routines.Clear();
            frame = 0;
            Time.time = 0;
            Input.key = KeyCode.None;
            Application.quitRequested = false;
            PlayerPrefs.Load(prefsFile);
        }

        public static void Frame()
        {
            frame++;
            Time.time += Time.deltaTime;
            var running = scripts.FindAll(script => script.isActiveAndEnabled);
            foreach (var script in running)
                if (!script.started && script.isActiveAndEnabled)
                {
                    script.started = true;
                    Send(script, "Start");
                }
            foreach (var script in running)
                if (script.isActiveAndEnabled) Send(script, "Update");
            foreach (var routine in routines.ToArray())
                if (routines.Contains(routine) && routine.frame < frame && Time.time >= routine.wake) Step(routine);
            foreach (var call in calls.FindAll(call => Time.time >= call.due))
            {
                calls.Remove(call);
                Send(call.target, call.method);
            }
            Input.key = KeyCode.None;
        }

        internal static MethodInfo Method(Type type, string name)
        {
            return type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
        }

        internal static void Send(MonoBehaviour script, string message)
        {
            var method = Method(script.GetType(), message);
            if (method == null) return;
            try { method.Invoke(script, null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        /// <summary>Enables the scripts of an object that became active, or ends their coroutines.</summary>
        internal static void ActiveChanged(GameObject gameObject, bool active)
        {
            foreach (var script in gameObject.GetComponents<MonoBehaviour>())
            {
                // Unity sends OnDisable to the scripts of an object that goes inactive; this stub
                // only ends their coroutines.
                if (!active) routines.RemoveAll(routine => routine.owner == script);
                else if (script.enabled) Send(script, "OnEnable");
            }
            for (int i = 0; i < gameObject.transform.childCount; i++)
            {
                var child = gameObject.transform.GetChild(i).gameObject;
                if (child.activeSelf) ActiveChanged(child, active);
            }
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var coroutine = new Coroutine { owner = owner, routine = routine };
            routines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        static void Step(Coroutine coroutine)
        {
            coroutine.frame = frame;
            try
            {
                if (coroutine.routine.MoveNext())
                {
                    var wait = coroutine.routine.Current as WaitForSeconds;
                    // Only WaitForSeconds delays the next step here. Unlike Unity, yielding a
                    // Coroutine, WaitForEndOfFrame or anything else waits one frame, not until
                    // that finishes.
                    coroutine.wake = wait == null ? 0 : Time.time + wait.seconds;
                    return;
                }
            }
            catch (Exception e) { Debug.LogException(e); }
            routines.Remove(coroutine);
        }
    }

    public static class Time
    {
        /// <summary>One fixed step a frame.</summary>
        public static float deltaTime { get { return 1f / 60; } }
        public static float time { get; internal set; }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static KeyCode key;

        /// <summary>Where the pointer is; the host puts it.</summary>
        public static Vector3 mousePosition { get; set; }

        public static bool GetKeyDown(KeyCode code) { return code != KeyCode.None && code == key; }

        /// <summary>Not part of Unity: the host presses a key for the next frame.</summary>
        public static void Press(KeyCode code) { key = code; }
    }

    public static class Application
    {
        /// <summary>Not part of Unity: set by Quit, for the host to end its run.</summary>
        public static bool quitRequested;

        public static void Quit() { quitRequested = true; }
        public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }

        public static void LogException(Exception exception)
        {
            string site = "";
            foreach (var frame in new System.Diagnostics.StackTrace(exception).GetFrames())
            {
                var method = frame.GetMethod();
                if (method == null || method.DeclaringType == null || method.DeclaringType.Assembly == typeof(object).Assembly) continue;
                site = " (at " + method.DeclaringType.Name + "." + method.Name + ")";
                break;
            }
            Console.WriteLine(exception.GetType().Name + ": " + exception.Message + site);
        }
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        /// <summary>From min up to, but not including, max.</summary>
        public static int Range(int min, int max) { return source.Next(min, max); }
    }

    /// <summary>Kept in a file, so that a restart of the game keeps them.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        internal static void Load(string path)
        {
            file = path;
            values.Clear();
            if (!System.IO.File.Exists(path)) return;
            foreach (var line in System.IO.File.ReadAllLines(path))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
            }
        }

        public static int GetInt(string key)
        {
            int value;
            int.TryParse(GetString(key), out value);
            return value;
        }

        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }

        public static string GetString(string key)
        {
            string value;
            return values.TryGetValue(key, out value) ? value : "";
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
            var lines = new List<string>();
            foreach (var pair in values) lines.Add(pair.Key + "\t" + pair.Value);
            // Unity writes prefs to disk on Save or when the application quits; this stub rewrites
            // the whole file on every set.
            System.IO.File.WriteAllLines(file, lines);
        }
    }
}
