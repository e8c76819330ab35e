// Stand-in for Unity's scene and player loop (plain, no renderer/physics): the objects, lifecycle,
// invokes, coroutines, destroys and scene loading behind Host
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal class PendingInvoke
    {
        public MonoBehaviour target;
        public string method;
        public double time;
        public long order;
    }

    internal class PendingDestroy
    {
        public Object target;
        public double time;
    }

    internal static class World
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<PendingInvoke> invokes = new List<PendingInvoke>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<PendingDestroy> destroys = new List<PendingDestroy>();
        internal static Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static bool building;
        internal static string sceneName = "";
        internal static string pendingScene;
        static double fixedAccumulator = FixedStep;
        static long invokeOrder;
        static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        const double Eps = 1e-6;
        const float FrameStep = 1f / 60f;
        const float FixedStep = 0.02f;

        internal static void Reset()
        {
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            builders.Clear();
            building = false;
            sceneName = "";
            pendingScene = null;
            fixedAccumulator = FixedStep;
        }

        internal static List<GameObject> SceneObjects()
        {
            return objects;
        }

        // "A/B" matches an object B whose parent is A; "/A" must be a root.
        internal static bool MatchesPath(GameObject go, string path)
        {
            bool rooted = path.StartsWith("/");
            string[] parts = path.TrimStart('/').Split('/');
            Transform t = go.transform;
            for (int i = parts.Length - 1; i >= 0; i--)
            {
                if (t == null || t.gameObject.name != parts[i])
                    return false;
                t = t.parent;
            }
            return !rooted || t == null;
        }

        static List<GameObject> Hierarchy(GameObject go)
        {
            List<GameObject> all = new List<GameObject>();
            AddHierarchy(go, all);
            return all;
        }

        static void AddHierarchy(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.transform.children)
                AddHierarchy(child.gameObject, all);
        }

        internal static List<GameObject> ActiveHierarchy(GameObject go)
        {
            List<GameObject> active = new List<GameObject>();
            foreach (GameObject o in Hierarchy(go))
                if (o.activeInHierarchy)
                    active.Add(o);
            return active;
        }

        static List<Behaviour> Behaviours()
        {
            List<Behaviour> all = new List<Behaviour>();
            foreach (GameObject go in objects)
                foreach (Component c in go.components)
                    if (c is Behaviour)
                        all.Add((Behaviour)c);
            return all;
        }

        // ---- lifecycle ----

        internal static void Added(Component c)
        {
            Behaviour b = c as Behaviour;
            if (b != null && !building && c.gameObject.inScene && c.gameObject.activeInHierarchy)
                Wake(b);
        }

        static void Wake(Behaviour b)
        {
            if (!b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            if (b.enabled && !b.enabledCalled && !b.destroyed && b.gameObject.activeInHierarchy)
            {
                b.enabledCalled = true;
                Call(b, "OnEnable");
            }
        }

        internal static void Activated(GameObject go)
        {
            if (!go.inScene || building)
                return;
            foreach (GameObject o in Hierarchy(go))
                foreach (Component c in o.components.ToArray())
                    if (c is Behaviour && !c.destroyed && o.activeInHierarchy)
                        Wake((Behaviour)c);
        }

        // OnDisable for the objects that were active; their coroutines stop.
        internal static void Disable(List<GameObject> wereActive)
        {
            foreach (GameObject o in wereActive)
            {
                if (!o.inScene)
                    continue;
                foreach (Component c in o.components.ToArray())
                {
                    Behaviour b = c as Behaviour;
                    if (b == null)
                        continue;
                    coroutines.RemoveAll(r => ReferenceEquals(r.owner, b));
                    if (b.enabledCalled)
                    {
                        b.enabledCalled = false;
                        Call(b, "OnDisable");
                    }
                }
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (building || !b.awoken || !b.gameObject.inScene || !b.gameObject.activeInHierarchy)
                return;
            if (b.enabled && !b.enabledCalled)
            {
                b.enabledCalled = true;
                Call(b, "OnEnable");
            }
            else if (!b.enabled && b.enabledCalled)
            {
                b.enabledCalled = false;
                Call(b, "OnDisable");
            }
        }

        // An object moved under a prefab leaves the scene (and the other way).
        internal static void ParentChanged(GameObject go)
        {
            Transform p = go.transform.parent;
            if (p == null || p.gameObject.inScene == go.inScene)
                return;
            foreach (GameObject o in Hierarchy(go))
            {
                o.inScene = p.gameObject.inScene;
                if (o.inScene)
                    objects.Add(o);
                else
                    objects.Remove(o);
            }
        }

        // ---- messages ----

        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            (Type, string, int) key = (type, name, parameters);
            MethodInfo found;
            if (methods.TryGetValue(key, out found))
                return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == parameters && !m.IsGenericMethodDefinition)
                    {
                        found = m;
                        break;
                    }
            methods[key] = found;
            return found;
        }

        internal static void Call(Component target, string name)
        {
            MethodInfo m = FindMethod(target.GetType(), name, 0);
            if (m != null)
                Run(target, m, null);
        }

        internal static object Run(Component target, MethodInfo m, object[] args)
        {
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
                return null;
            }
        }

        internal static void LogException(Exception e)
        {
            string trace = e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
            Debug.LogError(e.GetType().Name + ": " + e.Message + " " + trace);
        }

        // Calls name(arg) or name() on the object's scripts; false if none has it.
        internal static bool Send(GameObject go, string name, object arg)
        {
            bool received = false;
            foreach (Component c in go.components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b == null || b.destroyed)
                    continue;
                MethodInfo m = FindMethod(b.GetType(), name, 1);
                if (m != null)
                {
                    ParameterInfo p = m.GetParameters()[0];
                    object value = arg;
                    if (value == null && p.ParameterType.IsValueType)
                        value = Activator.CreateInstance(p.ParameterType);
                    if (value == null || p.ParameterType.IsInstanceOfType(value))
                    {
                        received = true;
                        Run(b, m, new object[] { value });
                        continue;
                    }
                }
                m = FindMethod(b.GetType(), name, 0);
                if (m != null)
                {
                    received = true;
                    Run(b, m, null);
                }
            }
            return received;
        }

        // ---- invokes and coroutines ----

        internal static void AddInvoke(MonoBehaviour target, string name, float time)
        {
            if (FindMethod(target.GetType(), name, 0) == null)
            {
                Debug.LogError("Trying to Invoke method: " + target.GetType().Name + "." + name + " couldn't be called.");
                return;
            }
            PendingInvoke i = new PendingInvoke();
            i.target = target;
            i.method = name;
            i.time = Time.now + time;
            i.order = invokeOrder++;
            invokes.Add(i);
        }

        static void RunInvokes()
        {
            while (true)
            {
                PendingInvoke next = null;
                foreach (PendingInvoke i in invokes)
                    if (i.time <= Time.now + Eps && (next == null || i.time < next.time || (i.time == next.time && i.order < next.order)))
                        next = i;
                if (next == null)
                    return;
                invokes.Remove(next);
                if (!next.target.destroyed)
                    Call(next.target, next.method);
            }
        }

        internal static IEnumerator CallForRoutine(MonoBehaviour target, string name)
        {
            MethodInfo m = FindMethod(target.GetType(), name, 0);
            if (m == null)
            {
                Debug.LogError("Coroutine '" + name + "' couldn't be started!");
                return null;
            }
            return Run(target, m, null) as IEnumerator;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine();
            c.owner = owner;
            c.routine = routine;
            c.methodName = name;
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        static void Step(Coroutine c)
        {
            while (true)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    LogException(e);
                    more = false;
                    c.stack.Clear();
                    c.stack.Push(top);
                }
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0)
                    {
                        c.done = true;
                        coroutines.Remove(c);
                        return;
                    }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator)
                {
                    c.stack.Push((IEnumerator)y);
                    continue;
                }
                // Any other yielded value, such as null, WaitForEndOfFrame or WaitForFixedUpdate,
                // resumes on the next frame, after Update and the invokes. Unity would resume
                // WaitForEndOfFrame at the end of this frame and WaitForFixedUpdate after the
                // physics step.
                c.waitUntil = y is WaitForSeconds ? Time.now + ((WaitForSeconds)y).seconds : 0;
                c.waitFor = y as Coroutine;
                c.yieldFrame = Time.frameCount;
                return;
            }
        }

        static void RunCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (!coroutines.Contains(c) || c.yieldFrame == Time.frameCount)
                    continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
                {
                    coroutines.Remove(c);
                    continue;
                }
                if (Time.now + Eps < c.waitUntil || (c.waitFor != null && !c.waitFor.done))
                    continue;
                c.waitFor = null;
                Step(c);
            }
        }

        // ---- destroy ----

        internal static void ScheduleDestroy(Object obj, float t)
        {
            PendingDestroy d = new PendingDestroy();
            d.target = obj;
            d.time = Time.now + t;
            destroys.Add(d);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed)
                return;
            GameObject go = obj as GameObject;
            Component component = obj as Component;
            if (go != null)
            {
                List<GameObject> all = Hierarchy(go);
                if (go.inScene)
                    Disable(ActiveHierarchy(go));
                foreach (GameObject o in all)
                    foreach (Component c in o.components.ToArray())
                        if (c is Behaviour && ((Behaviour)c).awoken && !c.destroyed)
                            Call(c, "OnDestroy");
                Transform p = go.transform.parent;
                if (p != null)
                    p.children.Remove(go.transform);
                foreach (GameObject o in all)
                {
                    o.destroyed = true;
                    foreach (Component c in o.components)
                        c.destroyed = true;
                }
                objects.RemoveAll(o => o.destroyed);
            }
            else if (component != null)
            {
                if (component is Transform)
                {
                    Debug.LogError("Destroying the transform component is not allowed.");
                    return;
                }
                Behaviour b = component as Behaviour;
                if (b != null && b.enabledCalled)
                {
                    b.enabledCalled = false;
                    Call(b, "OnDisable");
                }
                if (b != null && b.awoken)
                    Call(b, "OnDestroy");
                component.gameObject.components.Remove(component);
                component.destroyed = true;
            }
            else
                obj.destroyed = true;
            invokes.RemoveAll(i => i.target.destroyed);
            coroutines.RemoveAll(c => c.owner.destroyed);
        }

        // ---- instantiate ----

        internal static Object Clone(Object original, Transform parent, bool setPose, Vector3 position, Quaternion rotation)
        {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject;
            if (source == null && original is Component)
                source = ((Component)original).gameObject;
            if (source == null)
            {
                Object copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance));
                copy.name = original.name + "(Clone)";
                return copy;
            }

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject clone = CloneObject(source, map);
            clone.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component)
                    CopyFields(pair.Key, pair.Value, map);
            Transform t = clone.transform;
            if (parent != null)
                t.SetParent(parent, false);
            if (setPose)
            {
                t.position = position;
                t.rotation = rotation;
            }
            else if (parent == null)
            {
                t.position = source.transform.position;
                t.rotation = source.transform.rotation;
            }
            if (clone.inScene && clone.activeInHierarchy)
                Activated(clone);
            return map[original];
        }

        static GameObject CloneObject(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject go = new GameObject(source.name, true);
            map[source] = go;
            go.tag = source.tag;
            go.layer = source.layer;
            go.SetActiveQuietly(source.activeSelf);
            if (source.transform is RectTransform)
                go.AddComponent<RectTransform>();
            Transform t = go.transform;
            Transform st = source.transform;
            map[st] = t;
            t.localPosition = st.localPosition;
            t.localRotation = st.localRotation;
            t.localScale = st.localScale;
            foreach (Component c in source.components)
            {
                if (c is Transform)
                    continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObject = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in st.children)
            {
                GameObject childCopy = CloneObject(child.gameObject, map);
                childCopy.transform.SetParent(t, false);
            }
            return go;
        }

        // Unity copies a script's serialized fields (public or [SerializeField]); the engine's and the
        // assets' stand-ins (this assembly) copy all their fields.
        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour)
                ((Behaviour)to).enabled = ((Behaviour)from).enabled;
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Transform) && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false))
                        continue;
                    if (t.Assembly != typeof(World).Assembly && !f.IsPublic && !f.IsDefined(typeof(SerializeField), true))
                        continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if (o != null)
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                    copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            if (value != null && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in (IList)value)
                    copy.Add(CopyValue(item, map));
                return copy;
            }
            // Any other reference value, such as a [Serializable] class instance, is shared
            // between original and clone. Unity's serialization would give the clone its own copy.
            return value;
        }

        // ---- frame ----

        internal static void Frame()
        {
            Time.frameCount++;
            // Time here is fixed at 1/60 s per frame and derived from the frame count, not
            // measured as in Unity. FixedUpdate runs for each 0.02 s of that clock. For example,
            // the accumulator starts at 0.02 and reaches 0.0367 on the first frame, giving one
            // step. It then leaves remainders of 0.0167, 0.0133, 0.01, 0.0067, 0.0033 and 0, so
            // five fixed steps fall in every six frames.
            Time.now = Time.frameCount / 60.0;
            Time.deltaTime = FrameStep;

            foreach (Behaviour b in Behaviours())
                if (!b.destroyed && b.enabledCalled && !b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }

            fixedAccumulator += FrameStep;
            while (fixedAccumulator >= FixedStep - Eps)
            {
                fixedAccumulator -= FixedStep;
                Time.deltaTime = FixedStep;
                CallAll("FixedUpdate");
                foreach (GameObject go in objects.ToArray())
                    foreach (Component c in go.components)
                    {
                        // This loop only moves non-kinematic bodies by velocity times 0.02 s. It
                        // applies no gravity, drag or collisions, unlike Unity's physics step.
                        Rigidbody rb = c as Rigidbody;
                        if (rb != null && !rb.isKinematic && go.activeInHierarchy)
                            go.transform.position = go.transform.position + rb.velocity * FixedStep;
                    }
                Time.deltaTime = FrameStep;
            }

            CallAll("Update");
            RunInvokes();
            RunCoroutines();
            CallAll("LateUpdate");

            foreach (PendingDestroy d in destroys.ToArray())
                if (d.time <= Time.now + Eps)
                {
                    destroys.Remove(d);
                    DestroyNow(d.target);
                }
            Input.EndFrame();
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                LoadScene(name);
            }
        }

        static void CallAll(string name)
        {
            foreach (Behaviour b in Behaviours())
                if (!b.destroyed && b.enabledCalled && b.started)
                    Call(b, name);
        }

        // ---- scenes ----

        internal static void LoadScene(string name)
        {
            Action build;
            if (!builders.TryGetValue(name, out build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return;
            }
            // Every root object is destroyed and the lists are emptied, so nothing survives the
            // load. Unity would keep objects marked DontDestroyOnLoad.
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null)
                    DestroyNow(go);
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            destroys.Clear();
            sceneName = name;
            // Unlike Unity, each load writes a marker line to Host.Out.
            Host.Out.WriteLine("== scene " + name);
            building = true;
            try
            {
                build();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.inScene && go.activeInHierarchy)
                    foreach (Component c in go.components.ToArray())
                        if (c is Behaviour && !c.destroyed && go.activeInHierarchy)
                            Wake((Behaviour)c);
        }
    }
}
