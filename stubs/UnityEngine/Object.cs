// Stand-in for the Unity engine (not Unity's code): objects, components and the transform tree,
// with only the members that the game's scripts and its host (example and tests) use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        internal virtual bool IsGone { get { return destroyed; } }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.IsGone, bNull = (object)b == null || b.IsGone;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return ReferenceEquals(this, other); }

        public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

        // Clones the object with its children and components; the clone starts on the next frame.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be cloned here, and passing a component throws an
            // InvalidCastException. Unity instead clones the component's whole GameObject and
            // returns the matching component of the clone.
            GameObject copy = ((GameObject)original).Clone();
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        // The object leaves the scene at the end of the frame.
        public static void Destroy(Object obj) { Host.doomed.Add((GameObject)obj); }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true, isPrefab;
        public string tag = "Untagged";

        public GameObject(string name) : this(name, new Transform()) { }

        GameObject(string name, Transform transform)
        {
            this.name = name;
            Attach(transform);
            Host.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }

        internal bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) { activeSelf = value; }

        public static GameObject Find(string name)
        {
            // This matches the exact name only. Unity also accepts a path such as "a/b" and walks
            // down the hierarchy with it.
            return Host.Live().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Host.Live().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
        }

        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }
        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }
        public T[] GetComponentsInChildren<T>() where T : Component { return GetComponentsInChildren(typeof(T)).Cast<T>().ToArray(); }

        public Component[] GetComponentsInChildren(Type type)
        {
            return Tree().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
        }

        public T AddComponent<T>() where T : Component, new() { return (T)Attach(new T()); }

        // The type is looked up by name in the loaded assemblies, as the scripts' AddComponent("BulletDamage").
        public Component AddComponent(string className)
        {
            Type type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                .First(t => t.Name == className && typeof(Component).IsAssignableFrom(t));
            return Attach((Component)Activator.CreateInstance(type));
        }

        public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!Host.Deliver(this, method, value) && options == SendMessageOptions.RequireReceiver)
                Debug.Log("SendMessage " + method + " has no receiver!");
        }

        public void BroadcastMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (GameObject g in Tree().ToList()) received |= Host.Deliver(g, method, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.Log("BroadcastMessage " + method + " has no receiver!");
        }

        internal IEnumerable<GameObject> Tree()
        {
            return new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));
        }

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        internal GameObject Clone()
        {
            // The clone keeps the original's name, where Unity appends "(Clone)" to it.
            GameObject copy = new GameObject(name, (Transform)transform.Copy()) { tag = tag, activeSelf = activeSelf };
            foreach (Component c in components.Skip(1)) copy.Attach(c.Copy());
            foreach (Transform child in transform.children) child.gameObject.Clone().transform.parent = copy.transform;
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } }
        public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
        public AudioSource audio { get { return gameObject.audio; } }
        public Collider collider { get { return gameObject.collider; } }

        internal override bool IsGone { get { return destroyed || gameObject.destroyed; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public Component GetComponent(string type) { return gameObject.GetComponent(type); }
        public Component[] GetComponentsInChildren(Type type) { return gameObject.GetComponentsInChildren(type); }

        public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            gameObject.SendMessage(method, value, options);
        }

        public void BroadcastMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            gameObject.BroadcastMessage(method, value, options);
        }

        /// <summary>
        /// This is a shallow MemberwiseClone, so arrays, lists and links to objects in the same
        /// hierarchy still point at the original's instances. Unity gives a clone its own
        /// serialized copies and remaps references inside the cloned hierarchy to the new objects.
        /// </summary>
        internal virtual Component Copy() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) { Host.StartRoutine(this, routine); }
        public void StartCoroutine_Auto(IEnumerator routine) { Host.StartRoutine(this, routine); }
        public void StopCoroutine(IEnumerator routine) { Host.StopRoutine(routine); }

        internal override Component Copy()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Copy();
            copy.started = false;
            return copy;
        }
    }

    public class Transform : Component, IEnumerable
    {
        Vector3 worldPosition;
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        /// <summary>
        /// This is a plain field, so setting it turns no children. In Unity a parent's rotation
        /// also rotates and moves its children.
        /// </summary>
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // Moving a transform moves its children with it.
        public Vector3 position
        {
            get { return worldPosition; }
            set
            {
                Vector3 shift = value - worldPosition;
                worldPosition = value;
                foreach (Transform child in children) child.position = child.position + shift;
            }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        // A direct child with this name, or null.
        public Transform Find(string name) { return children.FirstOrDefault(c => c.name == name); }

        public void Rotate(Vector3 eulers) { rotation = Quaternion.Euler(rotation.eulerAngles + eulers); }

        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

        internal override Component Copy()
        {
            Transform copy = (Transform)base.Copy();
            copy.children = new List<Transform>();
            copy.parentTransform = null;
            return copy;
        }
    }
}
