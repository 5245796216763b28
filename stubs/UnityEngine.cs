// Stand-in for the Unity engine (3.x API), with only what the game's scripts call. No physics, no
// rendering and no sound device: Host.cs runs the frames, and whoever plays the host delivers taps,
// button presses and trigger contacts by name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// The object goes at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Only game objects can be destroyed in this stub, and a component passed here throws
            // InvalidCastException; Unity removes just that component from its object.
            Host.Destroy((GameObject)obj);
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            return Host.FindObjectsOfType(type);
        }
    }

    public class GameObject : Object
    {
        public string name;
        public bool active = true;
        public Transform transform;
        internal bool Alive = true;
        internal List<Component> Components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.Add(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// Awake is called at once.
        /// </summary>
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            Components.Add(c);
            Host.Call(c, "Awake", null);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            for (int i = 0; i < Components.Count; ++i)
            {
                if (Components[i] is T)
                {
                    return (T)Components[i];
                }
            }
            return null;
        }

        public void SetActiveRecursively(bool state)
        {
            // Only the active flags change here, down through the children; Unity also sends
            // OnEnable or OnDisable to the scripts of each object whose state changes.
            active = state;
            for (int i = 0; i < transform.Children.Count; ++i)
            {
                transform.Children[i].gameObject.SetActiveRecursively(state);
            }
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null);
        }

        /// <summary>
        /// Calls the method of that name, public or not, on every component that has it.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            Component[] list = Components.ToArray();
            for (int i = 0; i < list.Length; ++i)
            {
                Host.Call(list[i], methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public Rigidbody rigidbody
        {
            get { return gameObject.GetComponent<Rigidbody>(); }
        }

        public Collider collider
        {
            get { return gameObject.GetComponent<Collider>(); }
        }

        public AudioSource audio
        {
            get { return gameObject.GetComponent<AudioSource>(); }
        }
    }

    public class MonoBehaviour : Component
    {
        class Routine
        {
            public IEnumerator Steps;
            public float WaitUntil;
            public int Frame;
        }

        internal bool Started;
        List<Routine> _Routines = new List<Routine>();

        /// <summary>
        /// Runs to the first yield at once; `yield return null` waits a frame, WaitForSeconds waits
        /// scaled time.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Routine r = new Routine();
            r.Steps = routine;
            if (Step(r))
            {
                _Routines.Add(r);
            }
        }

        bool Step(Routine r)
        {
            r.Frame = Time.frameCount;
            if (!r.Steps.MoveNext())
            {
                return false;
            }
            WaitForSeconds wait = r.Steps.Current as WaitForSeconds;
            r.WaitUntil = wait != null ? Time.time + wait.Seconds : 0;
            return true;
        }

        internal void RunCoroutines()
        {
            Routine[] list = _Routines.ToArray();
            for (int i = 0; i < list.Length; ++i)
            {
                Routine r = list[i];
                if (r.Frame != Time.frameCount && Time.time >= r.WaitUntil && !Step(r))
                {
                    _Routines.Remove(r);
                }
            }
        }
    }

    public class WaitForSeconds
    {
        internal float Seconds;

        public WaitForSeconds(float seconds)
        {
            Seconds = seconds;
        }
    }

    /// <summary>
    /// Turns are about z only, as in this 2D game.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        internal List<Transform> Children = new List<Transform>();
        Transform _Parent;

        public Transform parent
        {
            get { return _Parent; }
            set
            {
                if (_Parent != null)
                {
                    _Parent.Children.Remove(this);
                }
                // The local position and angles stay as they were, so the object's world place and
                // turn change with the new parent; Unity keeps the world position and rewrites the
                // local values instead.
                _Parent = value;
                if (value != null)
                {
                    value.Children.Add(this);
                }
            }
        }

        float Angle
        {
            get { return _Parent == null ? localEulerAngles.z : localEulerAngles.z + _Parent.Angle; }
        }

        public Vector3 position
        {
            get
            {
                if (_Parent == null)
                {
                    return localPosition;
                }
                float a = _Parent.Angle * Mathf.Deg2Rad;
                Vector3 p = localPosition;
                Vector3 turned = new Vector3(
                    p.x * Mathf.Cos(a) - p.y * Mathf.Sin(a),
                    p.x * Mathf.Sin(a) + p.y * Mathf.Cos(a),
                    p.z);
                return _Parent.position + turned;
            }
        }

        public Vector3 up
        {
            get
            {
                float a = Angle * Mathf.Deg2Rad;
                return new Vector3(-Mathf.Sin(a), Mathf.Cos(a), 0);
            }
        }
    }

    public struct Vector3
    {
        public static readonly Vector3 zero = new Vector3(0, 0, 0);
        public static readonly Vector3 up = new Vector3(0, 1, 0);

        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude
        {
            get { return Mathf.Sqrt(x * x + y * y + z * z); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(float d, Vector3 a)
        {
            return new Vector3(d * a.x, d * a.y, d * a.z);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white
        {
            get { return new Color(1, 1, 1, 1); }
        }
    }

    public class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180);

        public static float Sin(float f)
        {
            return (float)Math.Sin(f);
        }

        public static float Cos(float f)
        {
            return (float)Math.Cos(f);
        }

        public static float Sqrt(float f)
        {
            return (float)Math.Sqrt(f);
        }

        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }

        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }

        public static int Clamp(int value, int min, int max)
        {
            return value < min ? min : value > max ? max : value;
        }

        public static float Clamp01(float value)
        {
            return Clamp(value, 0, 1);
        }

        public static float MoveTowards(float current, float target, float maxDelta)
        {
            return current < target ? Math.Min(current + maxDelta, target) : Math.Max(current - maxDelta, target);
        }
    }

    public class Random
    {
        static System.Random _Random = new System.Random();

        public static int Range(int min, int max)
        {
            return _Random.Next(min, max);
        }
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public bool isKinematic;
        public float mass = 1;
        public Vector3 velocity;

        /// <summary>
        /// A force over one fixed step: only the velocity changes, as nothing moves bodies here.
        /// </summary>
        public void AddForce(Vector3 force)
        {
            velocity = velocity + (Time.fixedDeltaTime / mass) * force;
        }
    }

    public class Collider : Component
    {
    }

    public class CapsuleCollider : Collider
    {
        public float height = 2;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public float volume = 1;
        public bool isPlaying;

        public void Play()
        {
            // isPlaying stays true until Stop, as no clip ever finishes here; in Unity it turns
            // false by itself when a non-looping clip ends.
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        /// <summary>
        /// No sound device: nothing is heard.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
        }
    }

    public class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    /// <summary>
    /// Set by Host.Frames; realtimeSinceStartup runs on while timeScale is 0.
    /// </summary>
    public class Time
    {
        public static float deltaTime;
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1;
        public static float time;
        public static float realtimeSinceStartup;
        public static int frameCount;
    }

    public enum RuntimePlatform
    {
        OSXEditor,
        WindowsEditor,
        IPhonePlayer,
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork,
    }

    public class Application
    {
        /// <summary>
        /// Always a player, never the editor; only a test's own call sets it otherwise.
        /// </summary>
        public static RuntimePlatform platform = RuntimePlatform.IPhonePlayer;
        /// <summary>
        /// This machine has no internet; the host may set it.
        /// </summary>
        public static NetworkReachability internetReachability = NetworkReachability.NotReachable;
        public static string persistentDataPath = Directory.GetCurrentDirectory();
        public static string loadedLevelName = "";

        /// <summary>
        /// Records the name and clears the scene; scenes are not files here, so the host lays out
        /// the one asked for.
        /// </summary>
        public static void LoadLevel(string name)
        {
            loadedLevelName = name;
            Host.Clear();
        }
    }
}
