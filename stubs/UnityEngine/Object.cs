// Stand-in for the Unity engine, which is not rebuilt: objects, components and the messages the engine sends them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        // As in the engine, a destroyed object reads as null and false.
        public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
        public static bool operator ==(Object a, Object b) { bool x = !a, y = !b; return x || y ? x && y : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Instantiate(original, position, rotation, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = World.CopyTree(source, map);
            World.CopyFields(map);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.parent = parent;
            if (copy.InScene && copy.activeInHierarchy) World.Activate(copy);
            return (T)map[original];
        }

        public static void Destroy(Object obj) { World.Destroy(obj); }
        public static void Destroy(Object obj, float t) { World.After(t, obj, () => World.Destroy(obj)); }
        public static void DestroyObject(Object obj) { Destroy(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? (target as Component).gameObject).transform.root.gameObject.keep = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene = true, keep;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; private set; }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            // A RectTransform among the components takes the place of the Transform, as in the engine.
            Type transformType = components.FirstOrDefault(typeof(Transform).IsAssignableFrom) ?? typeof(Transform);
            transform = (Transform)Attach((Component)Activator.CreateInstance(transformType));
            World.roots.Add(this);
            foreach (Type type in components.Where(t => t != transformType)) AddComponent(type);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        internal bool InScene { get { return !destroyed && transform.root.gameObject.inScene; } }

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component c = Attach((Component)Activator.CreateInstance(type, true));
            if (InScene && activeInHierarchy) World.Wake(c);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public void SetActive(bool value)
        {
            if (value == active) return;
            if (!value && InScene && activeInHierarchy) World.Disable(this);
            active = value;
            if (value && InScene && activeInHierarchy) World.Activate(this);
        }

        /// <summary>Active objects in the scene only, as in the engine.</summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return World.ActiveObjects().FirstOrDefault(go => go.tag == tag);
        }

        /// <summary>Calls the method of that name on every script of this object, private ones included.</summary>
        public void SendMessage(string methodName, object value)
        {
            if (!InScene || !activeInHierarchy) return;
            foreach (MonoBehaviour b in GetComponents<MonoBehaviour>()) World.Send(b, methodName, value);
        }
    }

    public class Component : Object
    {
        internal bool awake, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (value == isEnabled) return;
                isEnabled = value;
                if (awake && gameObject.InScene && gameObject.activeInHierarchy && this is MonoBehaviour)
                    World.Send((MonoBehaviour)this, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) { World.StartCoroutine(this, routine); }
        public void Invoke(string methodName, float time) { World.After(time, this, () => World.Send(this, methodName)); }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                else World.roots.Remove(gameObject);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                else
                {
                    gameObject.inScene = true;
                    World.roots.Add(gameObject);
                }
            }
        }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            double length = Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
            if (length == 0) return;
            rotation = Quaternion.Euler((float)(-Math.Asin(d.y / length) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
        }

        public void DetachChildren()
        {
            foreach (Transform child in children.ToList()) child.parent = null;
        }
    }

    public class RectTransform : Transform { }
}
