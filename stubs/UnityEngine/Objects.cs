// Stand-in for the part of the Unity engine that the game's scripts call: objects, components and
// behaviours. No rendering or sound; Player (Engine.cs) runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Clones a GameObject into the loaded scene with new components of the same types.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be cloned in this stub. Unity also accepts a component as the
            // original and clones its object, whereas this cast throws.
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name);
            foreach (Component c in source.components.Where(c => !(c is Transform)))
            {
                // The copy gets fresh components with default field values and no children, and it
                // keeps the same name. Unity copies the serialized fields and the child objects
                // and adds "(Clone)" to the name.
                copy.AddComponent(c.GetType());
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Player.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            // Only the flag changes here, so OnEnable and OnDisable are never called, unlike in
            // Unity.
            active = value;
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public GameObject gameObject => this;
        public Rigidbody rigidbody => GetComponent<Rigidbody>();

        public static GameObject Find(string name)
        {
            return Player.objects.FirstOrDefault(g => g.activeInHierarchy && g.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that no object carries gives null here. Unity throws when the tag is not
            // defined in the project.
            return Player.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        }

        public static GameObject FindWithTag(string tag)
        {
            return FindGameObjectWithTag(tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public AudioSource audio => GetComponent<AudioSource>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        /// <summary>
        /// Calls the method on every MonoBehaviour of this object, enabled or not.
        /// </summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (MonoBehaviour b in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                received |= b.Call(methodName, value);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Player.Resume(this, routine);
        }

        public void StopCoroutine(string methodName)
        {
            // Only coroutines started by name can be stopped by name, and none are.
        }

        public void Invoke(string methodName, float time)
        {
            Player.invokes.Add((this, methodName, Player.clock + time));
        }

        /// <summary>
        /// Calls the named method, whatever its access, with the value when it takes one. An
        /// exception is logged, as the engine does, and the frame goes on.
        /// </summary>
        internal bool Call(string methodName, object value = null)
        {
            MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null)
            {
                return false;
            }
            try
            {
                m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
            return true;
        }
    }

    public class Transform : Component, IEnumerable
    {
        Vector3 world;
        Transform parentTransform;
        List<Transform> children = new List<Transform>();
        public Quaternion rotation;

        /// <summary>
        /// World position; setting it moves the children by the same offset.
        /// </summary>
        public Vector3 position
        {
            get => world;
            set
            {
                Vector3 offset = value - world;
                world = value;
                foreach (Transform child in children)
                {
                    child.position += offset;
                }
            }
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 localEulerAngles
        {
            get => new Vector3((rotation.x % 360 + 360) % 360, (rotation.y % 360 + 360) % 360, (rotation.z % 360 + 360) % 360);
            // In this stub the angles become the world rotation and the parent's rotation is
            // ignored. In Unity these angles are relative to the parent.
            set => rotation = new Quaternion(value.x, value.y, value.z);
        }

        public Vector3 forward => TransformDirection(Vector3.forward);
        public Vector3 up => TransformDirection(Vector3.up);
        public Vector3 right => TransformDirection(new Vector3(1, 0, 0));

        /// <summary>
        /// Turns the direction by the Euler angles in the engine's order: Z, then X, then Y.
        /// </summary>
        public Vector3 TransformDirection(Vector3 v)
        {
            double x = rotation.x * Math.PI / 180, y = rotation.y * Math.PI / 180, z = rotation.z * Math.PI / 180;
            Vector3 a = new Vector3((float)(v.x * Math.Cos(z) - v.y * Math.Sin(z)), (float)(v.x * Math.Sin(z) + v.y * Math.Cos(z)), v.z);
            Vector3 b = new Vector3(a.x, (float)(a.y * Math.Cos(x) - a.z * Math.Sin(x)), (float)(a.y * Math.Sin(x) + a.z * Math.Cos(x)));
            return new Vector3((float)(b.x * Math.Cos(y) + b.z * Math.Sin(y)), b.y, (float)(-b.x * Math.Sin(y) + b.z * Math.Cos(y)));
        }

        public void Translate(Vector3 translation)
        {
            position += TransformDirection(translation);
        }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            double pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI;
            rotation = new Quaternion((float)pitch, (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public IEnumerator GetEnumerator()
        {
            return children.GetEnumerator();
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Text : Behaviour
    {
        public string text;
        public int fontSize;
    }
}
