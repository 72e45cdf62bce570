// Stand-in for Unity's player loop and scene loading: a plain replacement, not Unity's code. The host calls Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    internal static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static bool loading;
        internal static int frameCount;
        internal static Stopwatch frameClock = Stopwatch.StartNew();
        static float fixedTime;
        static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

        // Takes a hierarchy out of the scene: a prefab that only Instantiate copies.
        internal static GameObject Template(GameObject root)
        {
            objects.Remove(root);
            root.inScene = false;
            foreach (Transform child in root.transform) Template(child.gameObject);
            return root;
        }

        internal static void Load(string name, Action build)
        {
            foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null) go.destroy();
            objects.Clear();
            Physics.pairs.Clear();
            Physics2D.pairs.Clear();
            loading = true;
            try { build(); }
            finally { loading = false; }
            SceneManagement.SceneManager.active = name;
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour b && !b.awoken && go.activeInHierarchy) wake(b);
        }

        // One frame of the player loop, dt seconds long.
        internal static void Frame(float dt)
        {
            frameCount++;
            frameClock.Restart();
            Time.time += dt;
            Time.deltaTime = dt;
            each(b => { b.started = true; call(b, "Start"); }, false);
            fixedTime += dt;
            while (fixedTime >= Time.fixedDeltaTime - 1e-5f)
            {
                fixedTime -= Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                each(b => call(b, "FixedUpdate"), true);
                Physics.Step();
                Physics2D.Step();
            }
            Time.deltaTime = dt;
            each(b => call(b, "Update"), true);
            foreach (MonoBehaviour b in behaviours())
            {
                foreach (Coroutine co in b.coroutines.ToArray())
                    if (!b.destroyed && b.coroutines.Contains(co) && co.frame < frameCount && Time.time >= co.wakeAt) step(b, co);
                foreach (var inv in b.invokes.ToArray())
                    if (!b.destroyed && Time.time >= inv.Value) { b.invokes.Remove(inv); call(b, inv.Key); }
            }
            Input.down = Input.up = false;
        }

        static List<MonoBehaviour> behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                if (go.activeInHierarchy)
                    foreach (Component c in go.components) if (c is MonoBehaviour b) list.Add(b);
            return list;
        }

        // Runs on the enabled behaviours of active objects that have started (or, for Start, that have not).
        static void each(Action<MonoBehaviour> act, bool started)
        {
            foreach (MonoBehaviour b in behaviours())
                if (b.enabled && !b.destroyed && b.owner.activeInHierarchy && b.awoken && b.started == started) act(b);
        }

        internal static void step(MonoBehaviour b, Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { b.coroutines.Remove(co); return; }
            // Only a WaitForSeconds delays the routine here; any other yielded value, a nested
            // coroutine included, resumes it next frame, whereas Unity waits for a yielded
            // coroutine to finish.
            var wait = co.routine.Current as WaitForSeconds;
            co.wakeAt = wait == null ? 0 : Time.time + wait.seconds;
            co.frame = frameCount;
        }

        internal static void wake(MonoBehaviour b)
        {
            b.awoken = true;
            // A method named Main is called ahead of Awake in this stub; Unity sends no such
            // message.
            call(b, "Main");
            call(b, "Awake");
            if (b.owner.activeInHierarchy && b.enabled) call(b, "OnEnable");
        }

        internal static void activeChanged(GameObject go, bool nowActive)
        {
            if (!nowActive)
            {
                Physics.pairs.RemoveWhere(p => p.Item1.gameObject == go || p.Item2.gameObject == go);
                Physics2D.pairs.RemoveWhere(p => p.Item1.gameObject == go || p.Item2.gameObject == go);
            }
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour b)) continue;
                if (nowActive && !b.awoken) { if (!loading) wake(b); }
                else if (b.awoken && b.enabled) call(b, nowActive ? "OnEnable" : "OnDisable");
                if (!nowActive) b.coroutines.Clear();
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) activeChanged(child.gameObject, nowActive);
        }

        internal static MethodInfo method(Type type, string name, int parameters)
        {
            string key = type.FullName + "." + name + "/" + parameters;
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == parameters) { found = m; break; }
            return methods[key] = found;
        }

        internal static bool call(MonoBehaviour b, string name, params object[] args)
        {
            MethodInfo m = method(b.GetType(), name, args.Length);
            if (m == null) return false;
            try
            {
                object result = m.Invoke(b, args);
                if (result is IEnumerator routine) b.StartCoroutine(routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return true;
        }

        // SendMessage to one behaviour; a text argument is converted to the parameter's type, as a button's argument is.
        internal static bool send(MonoBehaviour b, string name, object value, bool withValue)
        {
            MethodInfo m = withValue ? method(b.GetType(), name, 1) ?? method(b.GetType(), name, 0) : method(b.GetType(), name, 0);
            if (m == null) return false;
            if (m.GetParameters().Length == 0) return call(b, name);
            Type p = m.GetParameters()[0].ParameterType;
            if (value != null && !p.IsInstanceOfType(value)) value = Convert.ChangeType(value, p, CultureInfo.InvariantCulture);
            return call(b, name, value);
        }

        internal static T clone<T>(T original) where T : Object
        {
            GameObject source = original is GameObject g ? g : ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = copyObjects(source, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map) if (pair.Key is Component c) copyFields(c, (Component)pair.Value, map);
            foreach (var pair in map)
                if (pair.Value is MonoBehaviour b && !loading && b.owner.activeInHierarchy && !b.awoken) wake(b);
            return (T)map[original];
        }

        static GameObject copyObjects(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, activeSelfValue = source.activeSelfValue };
            map[source] = copy;
            foreach (Component c in source.components)
                map[c] = c is Transform ? (c.GetType() == typeof(Transform) ? copy.transform : copy.AddComponent(c.GetType())) : createComponent(copy, c.GetType());
            foreach (Transform child in source.transform.children)
                copyObjects(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }

        static Component createComponent(GameObject go, Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            go.attach(c);
            return c;
        }

        static void copyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            bool engineType = from.GetType().Assembly == typeof(Object).Assembly;
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = engineType || f.IsPublic || f.IsDefined(typeof(SerializeField), false);
                    if (!serialized || f.IsDefined(typeof(NonSerializedAttribute), false) || (t == typeof(MonoBehaviour)) || (t == typeof(Transform) && f.Name != "localPosition" && f.Name != "rotation" && f.Name != "localScale")) continue;
                    f.SetValue(to, mapValue(f.GetValue(from), map));
                }
        }

        static object mapValue(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return o != null && map.TryGetValue(o, out Object mapped) ? mapped : value;
            if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(mapValue(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(mapValue(item, map));
                return copy;
            }
            return value;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float time;
        public static float deltaTime;
        public static float fixedDeltaTime = 0.02f;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        internal static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static string active;

        public static void LoadScene(string sceneName)
        {
            if (!builders.ContainsKey(sceneName)) { Debug.LogError("Scene '" + sceneName + "' couldn't be loaded"); return; }
            // The scene is torn down and built at once, inside this call, whereas Unity's
            // LoadScene finishes loading in the next frame.
            Engine.Load(sceneName, builders[sceneName]);
        }

        public static Scene GetActiveScene() { return new Scene { name = active }; }
    }
}
