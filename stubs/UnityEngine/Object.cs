// A plain stand-in for the Unity engine, not the engine itself: objects, components, transforms and
// rigidbodies, with only the members that src/ and host/ call. The frame loop is in EngineHost.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        public virtual string name { get; set; }

        // Clones the hierarchy; serialized fields are copied, references into it point at the copies.
        public static GameObject Instantiate(GameObject original)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, null, map);
            copy.name = original.name + "(Clone)";
            copy.transform.position = original.transform.position;
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    foreach (FieldInfo field in Serialized(from.GetType()))
                        field.SetValue(pair.Value, Map(field.GetValue(from), map));
            return copy;
        }

        public static void Destroy(GameObject obj) => EngineHost.Destroy(obj);

        public static void DontDestroyOnLoad(GameObject target) => target.kept = true;

        // Components of active objects only, as GetComponentsInChildren finds them under each root.
        public static T[] FindObjectsOfType<T>() where T : Object => EngineHost.Roots.SelectMany(root => root.GetComponentsInChildren<T>()).ToArray();

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name);
            copy.SetActive(original.activeSelf);
            Transform from = original.transform, to = copy.transform;
            to.Attach(parent);
            to.localPosition = from.localPosition;
            to.rotation = from.rotation;
            to.localScale = from.localScale;
            map[original] = copy;
            map[from] = to;
            foreach (Component component in original.components.Skip(1))
                map[component] = copy.Add(component.GetType());
            foreach (Transform child in from.children)
                Copy(child.gameObject, to, map);
            return copy;
        }

        /// <summary>
        /// Every public instance field counts here, even readonly or [NonSerialized] ones and types
        /// Unity cannot serialize, which Unity leaves out of a clone.
        /// </summary>
        static IEnumerable<FieldInfo> Serialized(Type type)
        {
            for (; type != typeof(Component); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (field.IsPublic || field.IsDefined(typeof(SerializeField)))
                        yield return field;
        }

        /// <summary>
        /// Arrays get a new array with each element remapped, but a List or a plain class instance
        /// stays shared with the original, where Unity's serializer gives the clone its own copy.
        /// </summary>
        static object Map(object value, Dictionary<Object, Object> map)
        {
            if (value is Object obj)
                return map.TryGetValue(obj, out Object copy) ? copy : obj;
            if (!(value is Array array))
                return value;
            var copies = (Array)array.Clone();
            for (int i = 0; i < array.Length; i++)
                copies.SetValue(Map(array.GetValue(i), map), i);
            return copies;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, destroyed;

        public GameObject(string name)
        {
            this.name = name;
            Add(typeof(Transform));
            EngineHost.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component => (T)Add(typeof(T));

        internal Component Add(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // Itself included; inactive objects are skipped unless asked for.
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var found = new List<T>();
            Collect(found, includeInactive);
            return found.ToArray();
        }

        void Collect<T>(List<T> found, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
                return;
            found.AddRange(components.OfType<T>());
            foreach (Transform child in transform.children)
                child.gameObject.Collect(found, includeInactive);
        }

        /// <summary>
        /// Matches the exact name only; Unity's GameObject.Find also accepts a slash-separated path
        /// through parents.
        /// </summary>
        public static GameObject Find(string name) => EngineHost.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
    }

    // World position = parent's position + localPosition; parents' rotation and scale are ignored.
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        // Setting the parent keeps the world position.
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                Attach(value);
                position = world;
            }
        }

        internal void Attach(Transform newParent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }

        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;
    }

    // Mass 1, no gravity, friction or spin; EngineHost moves it and knocks over what it reaches.
    public class Rigidbody : Component
    {
        /// <summary>
        /// AddForce changes this at once, while in Unity the velocity shows an added force only
        /// after the next physics step.
        /// </summary>
        public Vector3 velocity;
        public Vector3 angularVelocity;

        // One fixed step of 0.02 s.
        public void AddForce(Vector3 force) => velocity += force * 0.02f;
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }
}
