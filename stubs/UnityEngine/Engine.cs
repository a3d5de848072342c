// Stand-in for the part of the Unity engine that the game's scripts call: the frame loop, time,
// input, scenes, saved values, resources, box physics, cameras and the Android bridge. Player is
// the host's side, not the engine's API: the build list, loading, frames and quitting.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Player
    {
        public static Dictionary<int, Action> buildList = new Dictionary<int, Action>();
        public static List<GameObject> objects = new List<GameObject>();
        internal static List<(MonoBehaviour owner, IEnumerator routine, float due)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        internal static List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        internal static float clock;
        internal static int? pendingLevel;

        /// <summary>
        /// Drops every object of the scene and runs the builder of build index level.
        /// </summary>
        public static void Load(int level)
        {
            if (!buildList.TryGetValue(level, out Action build))
            {
                Debug.Log("Level " + level + " couldn't be loaded: it is not in the build list");
                return;
            }
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            touching.Clear();
            Application.loadedLevel = level;
            build();
            Debug.Log("Loaded level " + level);
        }

        /// <summary>
        /// One frame: Start and Update, due coroutines and Invokes, rigidbodies, trigger enters,
        /// LateUpdate, then a level load asked for during the frame.
        /// </summary>
        public static void Step(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            clock += Time.deltaTime;
            List<MonoBehaviour> fresh;
            while ((fresh = Live().Where(b => !b.started).ToList()).Count > 0)
            {
                fresh.ForEach(b => { b.started = true; b.Call("Start"); });
            }
            Send("Update");
            foreach (var r in routines.Where(r => r.due <= clock).ToList())
            {
                routines.Remove(r);
                Resume(r.owner, r.routine);
            }
            foreach (var i in invokes.Where(i => i.due <= clock).ToList())
            {
                invokes.Remove(i);
                i.owner.Call(i.method);
            }
            foreach (Rigidbody body in Components<Rigidbody>().Where(b => !b.isKinematic))
            {
                body.transform.position += body.velocity * Time.deltaTime;
            }
            // A pair that starts to overlap sends OnTriggerEnter to each side that has behaviours.
            Collider[] colliders = Physics.Colliders().ToArray();
            var now = new HashSet<(Collider, Collider)>();
            foreach (Collider a in colliders.Where(c => c.gameObject.components.OfType<MonoBehaviour>().Any()))
            {
                foreach (Collider b in colliders.Where(b => b.gameObject != a.gameObject && b.Overlaps(a)))
                {
                    if (now.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        Send("OnTriggerEnter", b, a.gameObject);
                    }
                }
            }
            touching = now;
            Send("LateUpdate");
            if (pendingLevel is int level)
            {
                pendingLevel = null;
                Load(level);
            }
        }

        public static void Quit()
        {
            Send("OnApplicationQuit");
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                routines.Add((owner, routine, clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
            }
        }

        internal static IEnumerable<T> Components<T>() where T : Component
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return Components<MonoBehaviour>().Where(b => b.enabled);
        }

        static void Send(string message, object value = null, GameObject only = null)
        {
            foreach (MonoBehaviour b in Live().Where(b => only == null || b.gameObject == only))
            {
                if (b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.Call(message, value);
                }
            }
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    /// <summary>
    /// The host sets the input for each frame.
    /// </summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseDown, mouseHeld;
        public static KeyCode keyDown;
        public static Touch[] touches = new Touch[0];

        public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static bool GetKeyDown(KeyCode key) => key == keyDown;
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
        public static bool isEditor => false;
        public static int loadedLevel { get; internal set; }

        /// <summary>
        /// The level loads at the end of the frame.
        /// </summary>
        public static void LoadLevel(int index)
        {
            Player.pendingLevel = index;
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }
    }

    /// <summary>
    /// Saved values, kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int v) ? v : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void Save() { }
        public static void DeleteAll() => values.Clear();
    }

    public static class Resources
    {
        /// <summary>
        /// Reads the file under the output's Resources folder whose name without extension is path:
        /// a prefab gives a template GameObject, outside the scene, with the components its lines
        /// name; a .wav an AudioClip; any other a Sprite. Null when there is none.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance = null)
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path)) : null;
            if (file == null)
            {
                return null;
            }
            string name = Path.GetFileName(path);
            switch (Path.GetExtension(file))
            {
                case ".prefab":
                    GameObject template = new GameObject(name);
                    Player.objects.Remove(template);
                    foreach (string line in File.ReadAllLines(file).Where(l => l.Trim() != ""))
                    {
                        template.AddComponent(typeof(Object).Assembly.GetType("UnityEngine." + line.Trim()));
                    }
                    return template;
                case ".wav":
                    return new AudioClip { name = name };
                default:
                    return new Sprite { name = name };
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    public static class RenderSettings
    {
        public static float fogDensity;
    }

    public class Sprite : Object
    {
        public override string ToString() => name;
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Silent: it remembers the last clip played.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void PlayOneShot(AudioClip clip)
        {
            this.clip = clip;
        }

        public void Stop()
        {
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    /// <summary>
    /// An axis-aligned box at its transform's position; rotation is ignored.
    /// </summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public Vector3 size = Vector3.one;

        internal Vector3 min => transform.position - size * 0.5f;
        internal Vector3 max => transform.position + size * 0.5f;

        internal bool Overlaps(Collider other)
        {
            return min.x < other.max.x && other.min.x < max.x && min.y < other.max.y && other.min.y < max.y && min.z < other.max.z && other.min.z < max.z;
        }

        internal bool Holds(Vector3 p)
        {
            return p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z;
        }

        /// <summary>
        /// Distance along the ray to the box, or -1 when the ray misses it.
        /// </summary>
        internal float Hit(Ray ray)
        {
            float near = 0, far = float.MaxValue;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (d[i] == 0)
                {
                    if (o[i] < lo[i] || o[i] > hi[i])
                    {
                        return -1;
                    }
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : -1;
        }
    }

    public class BoxCollider : Collider
    {
    }

    /// <summary>
    /// A non-kinematic body moves by its velocity each frame; no gravity and no collision response.
    /// </summary>
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
    }

    public static class Physics
    {
        internal static IEnumerable<Collider> Colliders()
        {
            return Player.Components<Collider>().Where(c => c.enabled);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo);
        }

        /// <summary>
        /// The nearest box the ray hits within maxDistance, skipping boxes that hold the origin.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.MaxValue)
        {
            Ray ray = new Ray(origin, direction);
            hitInfo = new RaycastHit { distance = float.MaxValue };
            foreach (Collider c in Colliders().Where(c => !c.Holds(origin)))
            {
                float t = c.Hit(ray);
                if (t >= 0 && t <= maxDistance && t < hitInfo.distance)
                {
                    hitInfo = new RaycastHit { collider = c, distance = t, point = origin + ray.direction * t };
                }
            }
            return hitInfo.collider != null;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius)
        {
            return Colliders().Where(c =>
            {
                Vector3 p = new Vector3(Mathf.Clamp(position.x, c.min.x, c.max.x), Mathf.Clamp(position.y, c.min.y, c.max.y), Mathf.Clamp(position.z, c.min.z, c.max.z));
                return (p - position).magnitude <= radius;
            }).ToArray();
        }
    }

    /// <summary>
    /// Orthographic with size 5: half the screen's height is 5 world units.
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();

        float unitsPerPixel => 10f / Screen.height;

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 origin = transform.position + transform.right * ((position.x - Screen.width / 2f) * unitsPerPixel) + transform.up * ((position.y - Screen.height / 2f) * unitsPerPixel);
            return new Ray(origin, transform.forward);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            return new Vector3(Vector3.Dot(d, transform.right) / unitsPerPixel + Screen.width / 2f, Vector3.Dot(d, transform.up) / unitsPerPixel + Screen.height / 2f, Vector3.Dot(d, transform.forward));
        }
    }

    /// <summary>
    /// The Android side is a device: each call is printed and a stand-in object comes back.
    /// </summary>
    public class AndroidJavaObject : IDisposable
    {
        protected string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Console.WriteLine("Android " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        public T CallStatic<T>(string methodName, params object[] args) where T : AndroidJavaObject
        {
            Call(methodName, args);
            return (T)new AndroidJavaObject(className);
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
