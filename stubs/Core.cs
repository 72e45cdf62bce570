// Stand-in for Unity's engine core (objects, components, behaviours, transforms): a plain replacement, not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("example")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("tests")]

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    public class Object
    {
        string objectName;
        internal bool destroyed;

        public string name
        {
            get { return this is Component c && !ReferenceEquals(c.owner, null) ? c.owner.objectName : objectName; }
            set { if (this is Component c && !ReferenceEquals(c.owner, null)) c.owner.objectName = value; else objectName = value; }
        }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        static bool isNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return isNull(a) || isNull(b) ? isNull(a) && isNull(b) : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !isNull(o); }
        public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && isNull(this); }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Destroy takes effect at once here; Unity delays it until after the current frame's
        /// update loop.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject go) go.destroy();
            else if (!isNull(o)) o.destroyed = true;
        }

        public static T Instantiate<T>(T original) where T : Object { return Engine.clone(original); }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Engine.clone(original);
            Transform t = copy is GameObject g ? g.transform : ((Component)(Object)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            var found = new List<T>();
            foreach (GameObject go in Engine.objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components) if (c is T t) found.Add(t);
            return found.ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        /// <summary>
        /// Any tag string is accepted here; Unity throws when a tag is set that isn't defined.
        /// </summary>
        public string tag = "Untagged";
        public int layer;
        internal bool activeSelfValue = true;
        internal bool inScene = true;
        internal List<Component> components = new List<Component>();
        public Transform transform;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = new Transform();
            attach(transform);
            Engine.objects.Add(this);
            foreach (Type t in types) AddComponent(t);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get { return activeSelfValue; } }
        public bool activeInHierarchy { get { return !destroyed && activeSelfValue && (transform.parentTransform == null || transform.parentTransform.owner.activeInHierarchy); } }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        internal void attach(Component c)
        {
            c.owner = this;
            components.Add(c);
        }

        public void SetActive(bool value)
        {
            if (value == activeSelfValue) return;
            bool was = activeInHierarchy;
            activeSelfValue = value;
            if (inScene && was != activeInHierarchy) Engine.activeChanged(this, !was);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            if (c is Transform t)
            {
                t.takeOver(transform);
                components.Remove(transform);
                transform = t;
            }
            attach(c);
            if (c is MonoBehaviour b && inScene && !Engine.loading && activeInHierarchy) Engine.wake(b);
            return c;
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }

        public T GetComponentInChildren<T>() { return transform.GetComponentInChildren<T>(); }

        public void SendMessage(string methodName) { SendMessage(methodName, null); }

        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour b && Engine.send(b, methodName, value, value != null)) received = true;
            if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            // Matches the whole name only; Unity's GameObject.Find also takes a path with slashes.
            foreach (GameObject go in Engine.objects) if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        internal void destroy()
        {
            if (destroyed) return;
            foreach (Transform child in transform.children.ToArray()) child.owner.destroy();
            if (activeInHierarchy && inScene) Engine.activeChanged(this, false);
            foreach (Component c in components)
                if (c is MonoBehaviour b && b.awoken) Engine.call(b, "OnDestroy");
            foreach (Component c in components) c.destroyed = true;
            destroyed = true;
            transform.SetParent(null, false);
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }

        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public Component GetComponent(Type type) { return owner.GetComponent(type); }

        public T GetComponentInChildren<T>()
        {
            if (!owner.activeInHierarchy) return default(T);
            Component own = owner.GetComponent(typeof(T));
            if (own != null) return (T)(object)own;
            foreach (Transform child in transform.children)
            {
                T found = child.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public Component GetComponentInParent(Type type)
        {
            for (Transform t = transform; t != null; t = t.parentTransform)
            {
                Component c = t.owner.GetComponent(type);
                if (c != null) return c;
            }
            return null;
        }

        public void SendMessage(string methodName, object value = null) { owner.SendMessage(methodName, value); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal float wakeAt;
        internal int frame;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;
        internal List<Coroutine> coroutines = new List<Coroutine>();
        internal List<KeyValuePair<string, float>> invokes = new List<KeyValuePair<string, float>>();

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!owner.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { routine = routine };
            coroutines.Add(co);
            Engine.step(this, co);
            return co;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = Engine.method(GetType(), methodName, 0);
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }

        public void Invoke(string methodName, float time)
        {
            invokes.Add(new KeyValuePair<string, float>(methodName, Time.time + time));
        }
    }

    public class Transform : Component, IEnumerable
    {
        public Vector3 localPosition;
        /// <summary>
        /// A transform's rotation here is its own and isn't combined with its parent's, unlike
        /// Unity's world rotation.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            // World position here is the parent's position plus localPosition; Unity also applies
            // the parent's rotation and scale.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public int childCount { get { return children.Count; } }

        public void SetParent(Transform newParent) { SetParent(newParent, true); }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            bool was = owner != null && owner.activeInHierarchy;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = newParent;
            if (newParent != null) newParent.children.Add(this);
            if (worldPositionStays) position = world;
            if (owner != null && owner.inScene && !owner.destroyed && was != owner.activeInHierarchy) Engine.activeChanged(owner, !was);
        }

        internal void takeOver(Transform old)
        {
            localPosition = old.localPosition;
            rotation = old.rotation;
            localScale = old.localScale;
            parentTransform = old.parentTransform;
            if (parentTransform != null) parentTransform.children[parentTransform.children.IndexOf(old)] = this;
            children = old.children;
            foreach (Transform child in children) child.parentTransform = this;
        }

        public Transform GetChild(int index) { return children[index]; }

        public bool IsChildOf(Transform parent)
        {
            for (Transform t = this; t != null; t = t.parentTransform) if (t == parent) return true;
            return false;
        }

        public Transform Find(string name)
        {
            // Looks at direct children by name only; Unity's Transform.Find also follows
            // slash-separated paths.
            foreach (Transform child in children) if (child.name == name) return child;
            return null;
        }

        public void Rotate(Vector3 eulers) { rotation = rotation * Quaternion.Euler(eulers); }

        public void SetSiblingIndex(int index)
        {
            if (parentTransform == null) return;
            parentTransform.children.Remove(this);
            parentTransform.children.Insert(Math.Min(index, parentTransform.children.Count), this);
        }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        public Vector2 anchoredPosition
        {
            // Here it is the same as localPosition; Unity measures it from the anchor reference
            // point to the pivot.
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }

        public Vector3 anchoredPosition3D { get { return localPosition; } set { localPosition = value; } }
    }

    // A rect is centred on its position, which for a screen-space canvas is its screen point.
    public static class RectTransformUtility
    {
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint)
        {
            Vector2 d = screenPoint - (Vector2)rect.position;
            return Math.Abs(d.x) * 2 <= rect.sizeDelta.x && Math.Abs(d.y) * 2 <= rect.sizeDelta.y;
        }
    }
}
