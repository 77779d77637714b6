// Stand-in for the Unity engine (not the engine itself): plain physics, camera, sprite, sound and
// Android bridge components. Nothing is rendered and no sound device is used: a sound played is a
// printed line, and each call into the Android bridge prints one line.
using System;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    // No gravity: each frame the body's object moves by velocity times deltaTime.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;

        public void AddForce(Vector2 force, ForceMode2D mode)
            => velocity = velocity + force * ((mode == ForceMode2D.Force ? Time.deltaTime : 1f) / mass);
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class HingeJoint2D : Component
    {
        public Rigidbody2D connectedBody;
    }

    public class Collision2D
    {
        public GameObject gameObject { get; }
        internal Collision2D(GameObject other) { gameObject = other; }
    }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public bool mute;

        public void PlayOneShot(AudioClip clip)
        {
            if (!mute) Console.WriteLine("sound: " + clip?.name);
        }
    }

    // An orthographic camera over a portrait phone screen, in pixels.
    public class Camera : Component
    {
        public float orthographicSize = 5f;
        public int pixelWidth = 1080, pixelHeight = 1920;

        public static Camera main => EngineHost.scene
            .Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        // The world point keeps the camera's z plus the point's z.
        public Vector3 ScreenToWorldPoint(Vector3 point)
        {
            float unitsPerPixel = 2f * orthographicSize / pixelHeight;
            var offset = new Vector3((point.x - pixelWidth / 2f) * unitsPerPixel, (point.y - pixelHeight / 2f) * unitsPerPixel, point.z);
            return transform.position + transform.rotation * offset;
        }
    }

    public class AndroidJavaObject
    {
        readonly string name;

        internal AndroidJavaObject(string name, object[] args, bool construct)
        {
            this.name = name;
            if (construct) Print("new " + name, args);
        }

        public AndroidJavaObject(string className, params object[] args) : this(className, args, true) { }

        public void Call(string methodName, params object[] args) => Print(name + "." + methodName, args);
        public T Call<T>(string methodName, params object[] args) => Result<T>(Print(name + "." + methodName, args));
        public T CallStatic<T>(string methodName, params object[] args) => Result<T>(Print(name + "." + methodName, args));
        public T GetStatic<T>(string fieldName) => Result<T>(Print(name + "." + fieldName, null));
        public override string ToString() => name;

        static string Print(string what, object[] args)
        {
            string call = args == null ? what : what + "(" + string.Join(", ", args) + ")";
            Console.WriteLine("[android] " + call);
            return call;
        }

        // A static string is its class and field name; an object result is named after what made it.
        static T Result<T>(string madeBy)
        {
            if (typeof(T) == typeof(string)) return (T)(object)madeBy;
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(madeBy, null, false);
            return default;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className, null, false) { }
    }
}
