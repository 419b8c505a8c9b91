// Stand-in for the Unity engine (not Unity's code): the player loop, scene loading, Instantiate and
// Destroy, coroutines and invokes, and contacts. Its public members are what the host (the Unity
// player's part) calls: scenes to register, frames to run, prefabs, contacts and the pointer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly List<(Object obj, double time)> doomed = new List<(Object, double)>();
        static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int pendingScene = -1;
        static bool building;

        internal static int frameCount;

        // The 3-D object that the pointer is over, as the host says; Physics.Raycast reports it.
        public static GameObject UnderPointer { get; set; }

        sealed class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public double time;
            public float repeat;
        }

        public static void RegisterScene(int index, string name, Action build)
        {
            while (scenes.Count <= index)
                scenes.Add((null, null));
            scenes[index] = (name, build);
        }

        internal static int SceneIndex(string name) => scenes.FindIndex(s => s.name == name);

        internal static void RequestLoad(int index)
        {
            if (index < 0 || index >= scenes.Count || scenes[index].build == null)
                throw new ArgumentException("Scene " + index + " is not in the build");
            pendingScene = index;
        }

        internal static void AddLoad(AsyncOperation op) => loads.Add(op);

        // A prefab: an asset outside the scene, never updated, to be instantiated.
        public static GameObject Prefab(string name) => new GameObject(name) { isAsset = true };

        public static IEnumerable<GameObject> SceneObjects()
        {
            foreach (GameObject go in objects.ToArray())
                if (go.inScene)
                    yield return go;
        }

        internal static void Register(GameObject go) => objects.Add(go);

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                behaviours.Add(mb);
                SerializedDefaults(mb);
            }
            if (!building && c.gameObject.inScene && c.gameObject.activeInHierarchy)
                Wake(c);
        }

        // Unity's serializer leaves no array or string field of a script null.
        static void SerializedDefaults(MonoBehaviour mb)
        {
            foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                if (f.GetValue(mb) != null)
                    continue;
                if (f.FieldType.IsArray)
                    f.SetValue(mb, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (f.FieldType == typeof(string))
                    f.SetValue(mb, "");
            }
        }

        static void Wake(Component c)
        {
            if (!(c is MonoBehaviour mb) || !mb.alive)
                return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.enabled && mb.alive && mb.gameObject.activeInHierarchy)
                Call(mb, "OnEnable");
        }

        static void WakeTree(GameObject go)
        {
            if (!go.activeInHierarchy)
                return;
            foreach (Component c in go.components.ToArray())
                Wake(c);
            foreach (Transform child in go.transform.children.ToArray())
                WakeTree(child.gameObject);
        }

        internal static void ActiveChanged(GameObject go, bool active)
        {
            if (building || !go.inScene)
                return;
            // Deactivating an object here stops the coroutines of inactive objects but calls no
            // OnDisable, unlike Unity, which calls OnDisable on each enabled script of the
            // deactivated hierarchy.
            if (active)
                WakeTree(go);
            else
                coroutines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
        }

        internal static void Enabled(Behaviour b)
        {
            if (b is MonoBehaviour mb && mb.awoken && mb.gameObject.inScene && mb.gameObject.activeInHierarchy)
                Call(mb, "OnEnable");
        }

        // ---- Instantiate ----

        internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original is Component oc ? oc.gameObject : (GameObject)(Object)original;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component from, Component to)>();
            GameObject clone = CloneTree(source, map, pairs);
            clone.name = source.name + "(Clone)";
            foreach (var (from, to) in pairs)
                CopyFields(from, to, map);
            clone.transform.localPosition = position;
            clone.transform.localRotation = rotation;
            if (!building)
                WakeTree(clone);
            return (T)map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var clone = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            clone.tag = source.tag;
            clone.activeSelfValue = source.activeSelfValue;
            map[source] = clone;
            foreach (Component c in source.components)
            {
                Component copy = clone.transform;
                if (!(c is Transform))
                {
                    copy = (Component)Activator.CreateInstance(c.GetType());
                    clone.Attach(copy);
                    if (copy is MonoBehaviour mb)
                        behaviours.Add(mb);
                }
                map[c] = copy;
                pairs.Add((c, copy));
            }
            foreach (Transform child in source.transform.children)
                CloneTree(child.gameObject, map, pairs).transform.SetParent(clone.transform, false);
            return clone;
        }

        // What Unity serializes: the public fields of scripts and the state of engine components;
        // references into the cloned hierarchy point at the clone's counterparts.
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Component).Assembly;
#pragma warning disable SYSLIB0050 // [NonSerialized] is what Unity's serializer reads too
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.Attributes & FieldAttributes.NotSerialized) == 0 && !f.IsInitOnly && (engineType || f.IsPublic))
                        f.SetValue(to, Remap(f.GetValue(from), map));
#pragma warning restore SYSLIB0050
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
                return map.TryGetValue(o, out Object counterpart) ? counterpart : o;
            if (value is Array a)
            {
                var copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++)
                    copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            return value;
        }

        // ---- Destroy ----

        internal static void Destroy(Object obj, float t)
        {
            if (obj != null)
                doomed.Add((obj, Time.timeAsDouble + t));
        }

        static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform.children.ToArray())
                    DestroyNow(child.gameObject);
                go.transform.parent?.children.Remove(go.transform);
                // OnDestroy runs here with no OnDisable first, unlike Unity, which calls OnDisable
                // on an enabled script of an active object before its OnDestroy.
                foreach (Component c in go.components.ToArray())
                    if (c is MonoBehaviour mb && mb.awoken)
                        Call(mb, "OnDestroy");
                foreach (Component c in go.components)
                    c.destroyed = true;
            }
            else if (obj is Component c)
                c.gameObject.components.Remove(c);
            // A script component destroyed on its own gets no OnDestroy in this stub, whereas
            // Unity calls it.
            obj.destroyed = true;
        }

        // ---- Coroutines and invokes ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine(owner, routine);
            if (Step(co))
                coroutines.Add(co);
            return co;
        }

        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine) => coroutines.RemoveAll(r => r.owner == owner && r.routine == routine);

        // Runs the routine to its next yield; false when it has ended.
        static bool Step(Coroutine co)
        {
            try
            {
                if (!co.routine.MoveNext())
                    return false;
            }
            catch (Exception e)
            {
                Report(e);
                return false;
            }
            co.resumeFrame = frameCount + 1;
            // Only WaitForSeconds delays a routine here. Any other yielded value, including a
            // Coroutine or WaitForEndOfFrame, resumes it on the next frame, whereas Unity waits
            // for a yielded Coroutine to finish.
            co.resumeTime = co.routine.Current is WaitForSeconds wait ? Time.timeAsDouble + wait.seconds : 0.0;
            return true;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time, float repeat)
            => invocations.Add(new Invocation { owner = owner, method = method, time = Time.timeAsDouble + time, repeat = repeat });

        internal static void CancelInvoke(MonoBehaviour owner) => invocations.RemoveAll(i => i.owner == owner);

        // ---- Contacts ----

        // The engine reports that a touches b: OnTriggerEnter where one collider of the pair is a
        // trigger, else OnCollisionEnter, to the scripts of both objects. False when a pair has no collider.
        public static bool Contact(GameObject a, GameObject b)
        {
            bool any = false;
            foreach (Collider ca in a.components.FindAll(c => c is Collider).ToArray())
                foreach (Collider cb in b.components.FindAll(c => c is Collider).ToArray())
                {
                    any = true;
                    // This stub sends a message for any pair of colliders and sends only the Enter
                    // one. Unity needs a Rigidbody on at least one of the pair and also sends Stay
                    // and Exit messages.
                    if (ca.isTrigger || cb.isTrigger)
                    {
                        Send(a, "OnTriggerEnter", cb);
                        Send(b, "OnTriggerEnter", ca);
                    }
                    else
                    {
                        Send(a, "OnCollisionEnter", new Collision(cb));
                        Send(b, "OnCollisionEnter", new Collision(ca));
                    }
                }
            return any;
        }

        static void Send(GameObject go, string message, object argument)
        {
            if (!go.alive || !go.activeInHierarchy)
                return;
            foreach (Component c in go.components.ToArray())
                if (c is MonoBehaviour mb)
                    Call(mb, message, argument);
        }

        // ---- The player loop ----

        public static void Frame(float seconds)
        {
            frameCount++;
            Time.Advance(seconds);
            Input.BeginFrame();

            StartNew();
            // Unity runs FixedUpdate on a fixed timestep, zero or more times a frame, and calls
            // LateUpdate after Update. This stub runs FixedUpdate exactly once per frame, ahead of
            // Update, and never calls LateUpdate.
            foreach (string phase in new[] { "FixedUpdate", "Update" })
                foreach (MonoBehaviour mb in behaviours.ToArray())
                    if (mb.started && Runs(mb))
                        Call(mb, phase);

            foreach (Coroutine co in coroutines.ToArray())
                if (coroutines.Contains(co) && co.resumeFrame <= frameCount && co.resumeTime <= Time.timeAsDouble)
                {
                    coroutines.Remove(co);
                    if (co.owner.alive && Step(co))
                        coroutines.Add(co);
                }

            foreach (Invocation inv in invocations.ToArray())
                if (invocations.Contains(inv) && inv.time <= Time.timeAsDouble)
                {
                    if (inv.repeat > 0f)
                        inv.time += inv.repeat;
                    else
                        invocations.Remove(inv);
                    if (inv.owner.alive)
                        Call(inv.owner, inv.method);
                }

            foreach (AsyncOperation op in loads.ToArray())
                if (op.Advance())
                {
                    loads.Remove(op);
                    Load(op.sceneIndex);
                }

            foreach (var d in doomed.ToArray())
                if (d.time <= Time.timeAsDouble)
                {
                    doomed.Remove(d);
                    if (d.obj.alive)
                        DestroyNow(d.obj);
                }
            Forget();

            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                Load(index);
            }
            Input.EndFrame();
        }

        static void StartNew()
        {
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (!mb.started && Runs(mb))
                {
                    mb.started = true;
                    Call(mb, "Start");
                }
        }

        static bool Runs(MonoBehaviour mb) => mb.alive && mb.enabled && mb.awoken && mb.gameObject.inScene && mb.gameObject.activeInHierarchy;

        static void Forget()
        {
            objects.RemoveAll(go => go.destroyed);
            behaviours.RemoveAll(mb => !mb.alive);
            coroutines.RemoveAll(co => !co.owner.alive);
            invocations.RemoveAll(inv => !inv.owner.alive);
            if (UnderPointer != null && !UnderPointer.alive)
                UnderPointer = null;
        }

        // Removes every object of the scene before, builds the scene with the host's builder, then
        // wakes its objects, as a scene file's load would.
        static void Load(int index)
        {
            foreach (GameObject go in objects)
            {
                // A scene load here calls no OnDestroy and keeps no object. Unity calls OnDestroy
                // on the objects it unloads and keeps those passed to DontDestroyOnLoad.
                go.destroyed = true;
                foreach (Component c in go.components)
                    c.destroyed = true;
            }
            doomed.Clear();
            Forget();
            building = true;
            try
            {
                scenes[index].build();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parent == null && go.inScene)
                    WakeTree(go);
            // Every Start of the new scene runs before any input reaches it.
            StartNew();
        }

        // ---- Calling scripts by name ----

        static void Call(MonoBehaviour mb, string name, object argument = null)
        {
            MethodInfo m = Method(mb.GetType(), name);
            if (m == null)
                return;
            try
            {
                object result = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { argument } : null);
                if (result is IEnumerator routine)
                    StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
            }
        }

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found))
                return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1)
                    {
                        found = m;
                        break;
                    }
            methods[(type, name)] = found;
            return found;
        }

        // An exception from a script is written to standard error, and the frame goes on.
        static void Report(Exception e) => Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + Environment.NewLine + e.StackTrace);
    }
}
