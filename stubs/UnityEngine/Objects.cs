// Stand-in for Unity's scene objects (UnityEngine), written for this project from what its scripts
// call. Objects live in Engine's scene list; GameObject.Find sees active ones only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Each GameObject adds itself to Engine.objects when built, lookups filter that list by active
    /// flag, name or tag, and scripts are reached by reflection through SendMessage or later
    /// through Engine's timers.
    /// </summary>
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>A copy of the original's object with all its parts, placed in the scene.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
        {
            // The clone is always active and its parts are shallow copies, unlike Unity, which
            // keeps the original's active state and deep-copies serialized fields.
            GameObject copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            foreach (Component part in original.gameObject.components.Where(c => !(c is Transform)))
                copy.Attach(part.Copy());
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy.GetComponent<T>();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            T part = new T();
            Attach(part);
            return part;
        }

        internal void Attach(Component part)
        {
            part.gameObject = this;
            components.Add(part);
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array here, unlike Unity, which throws.
            return Engine.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();
        }

        /// <summary>
        /// Calls the named method on each script of this object, converting a text value to its
        /// parameter type; false when no script has it.
        /// </summary>
        public bool SendMessage(string methodName, object value = null)
        {
            bool found = false;
            foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
                found |= script.Call(methodName, value);
            return found;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        /// <summary>
        /// Only the getter is overridden, so setting a component's name does not rename its object,
        /// unlike Unity.
        /// </summary>
        public override string name { get { return gameObject.name; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public void LookAt(Vector3 worldPosition)
        {
            rotation = Quaternion.LookRotation(worldPosition - position);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Engine.timers.Add(new Engine.Timer { owner = this, method = methodName, at = Time.time + time });
        }

        /// <summary>Runs the routine to its first yield now, and on from there as its waits end.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Timer timer = new Engine.Timer { owner = this, routine = routine };
            if (timer.Step())
                Engine.timers.Add(timer);
        }

        internal bool Call(string method, object value = null)
        {
            MethodInfo m = GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (m == null)
                return false;
            ParameterInfo[] parameters = m.GetParameters();
            object[] args = null;
            if (parameters.Length == 1)
            {
                Type type = parameters[0].ParameterType;
                args = new[] { value is string text && type != typeof(string) ? Convert.ChangeType(text, type, CultureInfo.InvariantCulture) : value };
            }
            m.Invoke(this, args);
            return true;
        }
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Collision
    {
        public Collider collider;
    }

    /// <summary>Moves by its velocity each physics step and loses a share of it to drag.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1f;
        public float drag = 1f;

        public void AddForce(Vector3 force) { velocity = velocity + force * (Time.fixedDeltaTime / mass); }

        public bool IsSleeping() { return velocity.Equals(Vector3.zero); }

        internal void Step(float deltaTime)
        {
            transform.position = transform.position + velocity * deltaTime;
            velocity = velocity * Mathf.Max(0f, 1f - drag * deltaTime);
            if (velocity.magnitude < 0.05f)
                velocity = Vector3.zero;
        }
    }

    public class LineRenderer : Behaviour
    {
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
        public readonly SortedDictionary<string, bool> flags = new SortedDictionary<string, bool>();

        public void SetBool(string name, bool value) { flags[name] = value; }
    }

    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;
    }

    public class Sprite : Object
    {
    }

    public struct Touch
    {
        public Vector2 position, deltaPosition;
    }

    public enum KeyCode
    {
        G, H
    }
}
