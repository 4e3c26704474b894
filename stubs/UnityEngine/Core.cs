// Stand-in for the Unity engine's object model (UnityEngine.dll): Object, GameObject, Component,
// Transform, Behaviour and MonoBehaviour with their lifecycle, coroutines and Invoke, run on a
// frame loop that the host drives through Engine. Only the members the game's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        internal virtual bool gone => destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.gone, bn = b is null || b.gone;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// The rotation argument is ignored, so the copy keeps the original's Euler angles, while
        /// Unity gives the copy the rotation passed in.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject copy = Engine.Clone(source, null);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            Engine.Activate(copy);
            if (original is Component c) return (T)(Object)copy.components[source.components.IndexOf(c)];
            return (T)(Object)copy;
        }

        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj != null) Engine.Doom(obj, t);
        }

        /// <summary>
        /// Only components are searched, so asking for GameObject finds nothing, whereas Unity's
        /// FindObjectsOfType also returns active GameObjects.
        /// </summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = Engine.Live().SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
            var array = (Object[])Array.CreateInstance(type, found.Length);
            Array.Copy(found, array, found.Length);
            return array;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool asset;
        bool active = true;
        /// <summary>
        /// Any string is accepted as a tag, and FindWithTag with an unknown tag just finds nothing;
        /// Unity throws when a tag that is not defined is set or searched for.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { go = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        internal bool isAsset => transform.root.gameObject.asset;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            if (value) Engine.Activate(this); else Engine.Deactivate(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour m && Engine.CanWake(this)) m.Wake();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        // Looks at this object first, then depth first at its active children, as Unity does.
        public T GetComponentInChildren<T>()
        {
            T own = GetComponent<T>();
            if (own != null) return own;
            foreach (Transform child in transform.children)
            {
                if (!child.gameObject.activeSelf) continue;
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponent<T>();
                if (found != null) return found;
            }
            return default;
        }

        public static GameObject Find(string name) => Engine.Live().FirstOrDefault(o => o.name == name);
        public static GameObject FindWithTag(string tag) => Engine.Live().FirstOrDefault(o => o.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Live().Where(o => o.tag == tag).ToArray();

        // Calls the method on every script of this object; a method that returns IEnumerator runs
        // as a coroutine, as Unity runs OnTriggerEnter and animation events.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var m in components.OfType<MonoBehaviour>().ToArray())
                m.Message(methodName, value, true);
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        public string tag { get => go.tag; set => go.tag = value; }
        internal override bool gone => destroyed || (go != null && go.destroyed);

        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();

        internal virtual Component CopyTo(GameObject target)
        {
            var c = (Component)MemberwiseClone();
            c.go = target;
            return c;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 euler;
        public Transform parent { get; private set; }
        /// <summary>
        /// Each transform keeps its own position as set: moving a parent does not move its
        /// children, as it does in Unity.
        /// </summary>
        public Vector3 position { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Vector3 eulerAngles
        {
            get => euler;
            set => euler = new Vector3(Mathf.Repeat(value.x, 360), Mathf.Repeat(value.y, 360), Mathf.Repeat(value.z, 360));
        }
        public Transform root => parent == null ? this : parent.root;
        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        public Transform FindChild(string n) => children.FirstOrDefault(c => c.name == n);
        /// <summary>
        /// Adds the angles to the stored Euler angles, where Unity composes a rotation about the
        /// local axes; results differ once turns about several axes are combined.
        /// </summary>
        public void Rotate(Vector3 eulers) => eulerAngles += eulers;
        public void Rotate(float x, float y, float z) => Rotate(new Vector3(x, y, z));
    }

    public class Behaviour : Component
    {
        bool on = true;
        public bool enabled
        {
            get => on;
            set { if (on != value) { on = value; (this as MonoBehaviour)?.EnabledChanged(); } }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        sealed class Routine { public IEnumerator steps; public string name; public float until; public int frame; }
        sealed class Call { public string name; public float due; public float rate; }

        internal bool awoken, live, started;
        List<Routine> routines = new List<Routine>();
        List<Call> calls = new List<Call>();

        public void StartCoroutine(IEnumerator routine) => Begin(routine, null);

        public void StartCoroutine(string methodName, object value = null) =>
            Begin((IEnumerator)Message(methodName, value, false), methodName);

        public void StopCoroutine(string methodName) => routines.RemoveAll(r => r.name == methodName);

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, -1);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            calls.Add(new Call { name = methodName, due = Time.time + time, rate = repeatRate });

        public void CancelInvoke(string methodName) => calls.RemoveAll(c => c.name == methodName);

        void Begin(IEnumerator steps, string name)
        {
            var r = new Routine { steps = steps, name = name };
            routines.Add(r);
            Advance(r);
        }

        /// <summary>
        /// Only WaitForSeconds delays beyond the next frame; any other yielded value, a nested
        /// IEnumerator included, just waits one frame, whereas Unity runs a yielded IEnumerator to
        /// its end first.
        /// </summary>
        void Advance(Routine r)
        {
            if (!r.steps.MoveNext()) { routines.Remove(r); return; }
            r.frame = Time.frameCount;
            r.until = r.steps.Current is WaitForSeconds w ? Time.time + w.seconds : float.NegativeInfinity;
        }

        internal void Tick()
        {
            foreach (var c in calls.ToArray())
            {
                if (gone) return;
                if (!calls.Contains(c) || c.due > Time.time) continue;
                if (c.rate < 0) calls.Remove(c); else c.due += c.rate;
                Message(c.name, null, false);
            }
            foreach (var r in routines.ToArray())
                if (!gone && routines.Contains(r) && Time.frameCount > r.frame && Time.time >= r.until) Advance(r);
        }

        internal void Wake()
        {
            if (!awoken) { awoken = true; Message("Awake", null, false); }
            if (enabled && !live && gameObject.activeInHierarchy) { live = true; Message("OnEnable", null, false); }
        }

        internal void Sleep()
        {
            routines.Clear();
            if (live) { live = false; Message("OnDisable", null, false); }
        }

        internal void Stop() { routines.Clear(); calls.Clear(); }

        internal void EnabledChanged()
        {
            if (enabled && Engine.CanWake(gameObject)) Wake();
            else if (!enabled && live) { live = false; Message("OnDisable", null, false); }
        }

        internal override Component CopyTo(GameObject target)
        {
            var m = (MonoBehaviour)base.CopyTo(target);
            m.awoken = m.live = m.started = false;
            m.routines = new List<Routine>();
            m.calls = new List<Call>();
            return m;
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        // Runs a script method by name, private ones included; asCoroutine starts what it returns.
        internal object Message(string methodName, object value, bool asCoroutine)
        {
            var key = (GetType(), methodName);
            if (!methods.TryGetValue(key, out MethodInfo method))
            {
                for (Type t = GetType(); method == null && t != null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(mi => mi.Name == methodName && mi.GetParameters().Length <= 1);
                methods[key] = method;
            }
            if (method == null) return null;
            object result;
            try
            {
                result = method.Invoke(this, method.GetParameters().Length == 1 ? new[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            if (asCoroutine && result is IEnumerator steps) Begin(steps, null);
            return result;
        }
    }

    // The host's side of the engine: the scene's objects, the frame loop, scene loads and input.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(Object obj, float due)> doomed = new List<(Object, float)>();
        static bool building;
        internal static string sceneName = "";
        internal static string pendingScene;
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        // A fresh, empty scene at time 0, as at a launch.
        public static void Reset()
        {
            Unload();
            held.Clear();
            sceneName = "";
            pendingScene = null;
            Time.timeScale = 1;
            Time.time = Time.deltaTime = Time.unscaledDeltaTime = 0;
            Time.frameCount = 0;
            AudioListener.pause = false;
        }

        // Marks an object as a prefab: kept outside the scene, only ever copied by Instantiate.
        public static GameObject Prefab(GameObject go)
        {
            go.asset = true;
            return go;
        }

        public static void Hold(KeyCode key) => held.Add(key);
        public static void Release(KeyCode key) => held.Remove(key);

        // Runs frames of dt seconds for the given time.
        public static void Run(float seconds, float dt = 1f / 30)
        {
            int frames = (int)Math.Ceiling(seconds / dt - 1e-3);
            for (int i = 0; i < frames; i++) Step(dt);
        }

        public static void Step(float dt = 1f / 30)
        {
            if (pendingScene != null) Load();
            Time.frameCount++;
            Time.unscaledDeltaTime = dt;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            var scripts = Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
            foreach (var m in scripts)
                if (m.live && !m.started && !m.gone) { m.started = true; m.Message("Start", null, true); }
            // Only Start and Update are sent; this loop never calls FixedUpdate or LateUpdate,
            // which Unity also calls.
            foreach (var m in scripts)
                if (m.live && m.started && !m.gone) m.Message("Update", null, false);
            foreach (var m in objects.Where(o => !o.isAsset).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray())
                m.Tick();
            foreach (var d in doomed.ToArray())
            {
                if (d.due > Time.time) continue;
                doomed.Remove(d);
                if (d.obj is GameObject g) Kill(g);
                else if (d.obj is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); (c as MonoBehaviour)?.Stop(); }
            }
        }

        static void Load()
        {
            string name = pendingScene;
            pendingScene = null;
            Unload();
            sceneName = name;
            building = true;
            try { SceneManagement.SceneManager.Loaded(name); }
            finally { building = false; }
            foreach (var o in objects.Where(o => o.transform.parent == null).ToArray()) Activate(o);
        }

        static void Unload()
        {
            foreach (var o in objects.ToArray()) Kill(o);
            doomed.Clear();
        }

        internal static IEnumerable<GameObject> Live() =>
            objects.Where(o => !o.destroyed && o.activeInHierarchy && !o.isAsset);

        internal static bool CanWake(GameObject go) => !building && !go.destroyed && !go.isAsset && go.activeInHierarchy;

        internal static void Activate(GameObject go)
        {
            if (!CanWake(go)) return;
            foreach (var m in go.components.OfType<MonoBehaviour>().ToArray()) m.Wake();
            foreach (var child in go.transform.children.ToArray()) Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var m in go.components.OfType<MonoBehaviour>().ToArray()) m.Sleep();
            foreach (var child in go.transform.children.ToArray()) Deactivate(child.gameObject);
        }

        internal static void Doom(Object obj, float t) => doomed.Add((obj, Time.time + t));

        /// <summary>
        /// Scripts of a destroyed object get no OnDisable or OnDestroy here; Unity sends both when
        /// it destroys an active object.
        /// </summary>
        static void Kill(GameObject go)
        {
            if (go.destroyed) return;
            go.destroyed = true;
            foreach (var m in go.components.OfType<MonoBehaviour>()) m.Stop();
            foreach (var child in go.transform.children.ToArray()) Kill(child.gameObject);
            go.transform.SetParent(null);
            objects.Remove(go);
        }

        internal static GameObject Clone(GameObject source, Transform parent)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            if (!source.activeSelf) copy.SetActive(false);
            copy.transform.position = source.transform.position;
            copy.transform.eulerAngles = source.transform.eulerAngles;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.SetParent(parent);
            // Each component is a shallow copy: a field that refers to an object inside the
            // original keeps pointing at that original object, where Unity redirects such
            // references to the matching objects of the new copy.
            foreach (var c in source.components.Skip(1)) copy.components.Add(c.CopyTo(copy));
            foreach (var child in source.transform.children) Clone(child.gameObject, copy.transform);
            return copy;
        }
    }
}
