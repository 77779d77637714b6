// Stand-in for the Unity engine (not the engine itself): the player loop (frames, Start and Update,
// coroutines, delayed Destroy, Instantiate, contacts) and the static services the scripts call.
// EngineHost is the stand-in's own door for the player program, which does the engine's host part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        public const float FrameTime = 1f / 60f;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<Object, double> pendingDestroys = new Dictionary<Object, double>();
        static int frame;
        static double now;

        public static IReadOnlyList<GameObject> SceneObjects => scene;
        public static bool QuitRequested { get; internal set; }

        sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double until;
        }

        public static void Step()
        {
            frame++;
            // deltaTime is a fixed 1/60 of a second times timeScale, not measured time as in
            // Unity; a timeScale of 0 stops bodies, timed waits and pending destroys.
            Time.deltaTime = FrameTime * Time.timeScale;
            now += Time.deltaTime;
            foreach (MonoBehaviour script in Scripts())
                if (!script.started && Runs(script)) { script.started = true; Send(script, "Start"); }
            // Bodies move by their velocity before Update, with no gravity, collisions or fixed
            // timestep, unlike Unity's physics.
            foreach (GameObject g in scene.Where(g => g.activeInHierarchy).ToList())
                foreach (Rigidbody2D body in g.GetComponents<Rigidbody2D>())
                    body.transform.position = body.transform.position + (Vector3)body.velocity * Time.deltaTime;
            foreach (MonoBehaviour script in Scripts())
                if (script.started && Runs(script)) Send(script, "Update");
            Resume(false);
            Resume(true);
            foreach (var due in pendingDestroys.Where(p => p.Value <= now).ToList())
            {
                pendingDestroys.Remove(due.Key);
                DestroyNow(due.Key);
            }
            // Input lasts one frame, and mousePosition falls back to zero, whereas Unity keeps the
            // last pointer position.
            Input.Clear();
        }

        static List<MonoBehaviour> Scripts() => scene.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>()).ToList();
        static bool Runs(MonoBehaviour script) => script && script.gameObject.activeInHierarchy;

        // Messages are found by name whatever their access, as the engine does.
        static void Send(MonoBehaviour script, string message, params object[] args)
        {
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try { method.Invoke(script, method.GetParameters().Length == 0 ? null : args); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        public static void Report(Exception e) => Console.WriteLine(e.GetType().Name + ": " + e.Message);

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            if (Advance(routine)) routines.Add(routine);
            return new Coroutine();
        }

        static bool Advance(Routine routine)
        {
            try
            {
                if (!routine.body.MoveNext()) return false;
            }
            catch (Exception e) { Report(e); return false; }
            routine.frame = frame;
            if (routine.body.Current is WaitForSeconds wait) routine.until = now + wait.seconds;
            return true;
        }

        static void Resume(bool endOfFrame)
        {
            foreach (Routine routine in routines.ToList())
            {
                if (!Runs(routine.owner)) { routines.Remove(routine); continue; }
                object wait = routine.body.Current;
                bool ready = endOfFrame ? wait is WaitForEndOfFrame
                    : (wait is WaitForSeconds) ? now >= routine.until
                    : !(wait is WaitForEndOfFrame) && frame > routine.frame;
                if (ready && !Advance(routine)) routines.Remove(routine);
            }
        }

        // The earliest request wins.
        internal static void RequestDestroy(Object obj, float delay)
        {
            if (!obj) return;
            double due = now + delay;
            if (!pendingDestroys.TryGetValue(obj, out double earlier) || due < earlier) pendingDestroys[obj] = due;
        }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is Component component && !(obj is Transform))
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
                return;
            }
            GameObject g = obj as GameObject ?? ((Component)obj).gameObject;
            g.transform.SetParent(null, false);
            MarkDestroyed(g);
        }

        static void MarkDestroyed(GameObject g)
        {
            g.destroyed = true;
            scene.Remove(g);
            foreach (Component c in g.components) c.destroyed = true;
            foreach (Transform child in g.transform.children) MarkDestroyed(child.gameObject);
        }

        internal static void AddToScene(GameObject g)
        {
            if (!scene.Contains(g)) scene.Add(g);
            foreach (Transform child in g.transform.children) AddToScene(child.gameObject);
        }

        // A prefab is an asset outside the scene: its scripts never run and Find does not see it.
        public static void MakePrefab(GameObject g)
        {
            scene.Remove(g);
            foreach (Transform child in g.transform.children) MakePrefab(child.gameObject);
        }

        // Copies the whole hierarchy into the scene; references inside it point at the copies.
        internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copies = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, copies);
            copy.name = source.name + "(Clone)";
            foreach (var pair in copies)
                if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, copies);
            copy.transform.localPosition = position;
            copy.transform.localRotation = rotation;
            AddToScene(copy);
            return (T)copies[original];
        }

        static GameObject Copy(GameObject source, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(source.name, false) { tag = source.tag };
            copy.SetActive(source.activeSelf);
            copies[source] = copy;
            copies[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
                copies[c] = copy.AddComponent(c.GetType());
            foreach (Transform child in source.transform.children)
                Copy(child.gameObject, copies).transform.SetParent(copy.transform, false);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> copies)
        {
            // All fields are copied, private and unserialized ones too, where Unity copies only
            // serialized fields; references to objects inside the copied tree are remapped.
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(from);
                    if (value is Object o && copies.TryGetValue(o, out Object inside)) value = inside;
                    field.SetValue(to, value);
                }
        }

        // A contact between two objects, sent to each one's scripts as the physics engine would.
        public static void Contact(GameObject a, GameObject b)
        {
            // Unlike in Unity, no Rigidbody2D and no overlap are needed, and only each object's
            // first Collider2D decides between trigger and collision.
            Collider2D a2 = a.GetComponent<Collider2D>(), b2 = b.GetComponent<Collider2D>();
            if (a2 && b2)
            {
                if (a2.isTrigger || b2.isTrigger)
                {
                    SendAll(a, "OnTriggerEnter2D", b2);
                    SendAll(b, "OnTriggerEnter2D", a2);
                }
                else
                {
                    SendAll(a, "OnCollisionEnter2D", new Collision2D(b));
                    SendAll(b, "OnCollisionEnter2D", new Collision2D(a));
                }
            }
        }

        static void SendAll(GameObject g, string message, object arg)
        {
            foreach (MonoBehaviour script in g.GetComponents<MonoBehaviour>())
                if (Runs(script)) Send(script, message, arg);
        }

        public static void PressKey(KeyCode key) => Input.keyDown = key;

        public static void Tap(float x, float y)
        {
            Input.mouseDown = true;
            Input.mousePosition = new Vector3(x, y, 0);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    /// <summary>
    /// Only Escape is defined, with Unity's value.
    /// </summary>
    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        internal static KeyCode? keyDown;
        internal static bool mouseDown;
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKeyDown(KeyCode key) => keyDown == key;
        /// <summary>
        /// Only button 0 is supported here; Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

        internal static void Clear()
        {
            keyDown = null;
            mouseDown = false;
            mousePosition = new Vector3();
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public enum Space { World, Self }

    public static class Random
    {
        static readonly System.Random source = new System.Random();
        public static int Range(int minInclusive, int maxExclusive) => source.Next(minInclusive, maxExclusive);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message, Object context) => Console.WriteLine("Warning: " + message);
    }

    public static class Application
    {
        // This is the player on the phone, not the editor.
        public static bool isEditor => false;
        public static string persistentDataPath { get; set; }
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
        /// <summary>
        /// Quit only raises a flag that the player checks between frames and during wait, unlike
        /// Unity, where Quit ends the application.
        /// </summary>
        public static void Quit() => EngineHost.QuitRequested = true;
    }

    // Kept in a plain file in persistentDataPath, one key=value a line.
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;
        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static Dictionary<string, int> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, int>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        int eq = line.IndexOf('=');
                        values[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
                    }
                return values;
            }
        }

        public static void SetInt(string key, int value) => Values[key] = value;
        public static int GetInt(string key) => Values.TryGetValue(key, out int value) ? value : 0;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        /// <summary>
        /// Nothing is written until Save is called; Unity also saves when the application quits.
        /// </summary>
        public static void Save() => File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
    }

    public static class ScreenCapture
    {
        // There is no renderer to capture: the screenshot is a blank 1x1 PNG.
        const string BlankPng = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGP4DwQACfsD/fteaysAAAAASUVORK5CYII=";

        public static void CaptureScreenshot(string filename)
            => File.WriteAllBytes(Path.Combine(Application.persistentDataPath, filename), Convert.FromBase64String(BlankPng));
    }
}
