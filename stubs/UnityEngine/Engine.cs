// Stand-in for the Unity engine's player loop: what the engine itself does for the game's
// scripts. The example builds the scene in code, then calls Launch, Frame and Quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> scene = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static int frameCount;

        public static bool running { get; private set; }

        internal static void Add(GameObject go) { scene.Add(go); }
        /// <summary>For look-ups only: whoever may add or remove objects while iterating takes a copy.</summary>
        internal static List<GameObject> Scene() { return scene; }

        /// <summary>Starts the scene built so far: Awake and OnEnable for every active object.</summary>
        public static void Launch()
        {
            running = true;
            frameCount = 0;
            Time.Restart();
            Random.Restart();
            Social.Active = null;
            foreach (GameObject go in scene.ToArray())
                if (go.activeInHierarchy) Wake(go);
        }

        /// <summary>One frame of 1/60 s: Start, Update, coroutines, LateUpdate, OnGUI, end of frame.</summary>
        public static void Frame()
        {
            if (!running) return;
            frameCount++;
            Time.Advance();
            foreach (Component c in Live())
                if (!c.started && IsLive(c)) { c.started = true; Call(c, "Start", null); }
            // No FixedUpdate or physics step runs, unlike Unity; contacts reach scripts only
            // through the OnTriggerEnter2D messages of the Touch command.
            Send("Update");
            Step(false);
            Send("LateUpdate");
            GUI.labels.Clear();
            // OnGUI is sent once per frame here, while Unity sends it once for each GUI event, at
            // least a layout and a repaint pass per frame.
            Send("OnGUI");
            Step(true);
        }

        /// <summary>OnApplicationQuit for every object, then the scene is gone.</summary>
        public static void Quit()
        {
            // Only OnApplicationQuit is sent before the scene is dropped; Unity also sends
            // OnDisable and OnDestroy to its objects when the player quits.
            if (running)
                foreach (GameObject go in scene.ToArray())
                    foreach (Component c in go.components.ToArray())
                        if (c is MonoBehaviour) Call(c, "OnApplicationQuit", null);
            running = false;
            scene.Clear();
            coroutines.Clear();
        }

        static void Send(string message)
        {
            foreach (Component c in Live())
                if (c.started && IsLive(c)) Call(c, message, null);
        }

        static List<Component> Live()
        {
            List<Component> live = new List<Component>();
            foreach (GameObject go in scene)
                if (go.activeInHierarchy)
                    foreach (Component c in go.components)
                        if (c is MonoBehaviour && IsLive(c)) live.Add(c);
            return live;
        }

        static bool IsLive(Component c)
        {
            return running && !c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled);
        }

        static void Wake(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!go.activeInHierarchy) return;
                if (!c.awoken) { c.awoken = true; Call(c, "Awake", null); }
                if (IsLive(c) && !c.enabledCalled) { c.enabledCalled = true; Call(c, "OnEnable", null); }
            }
        }

        static void Sleep(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c.enabledCalled) { c.enabledCalled = false; Call(c, "OnDisable", null); }
            foreach (Coroutine co in coroutines)
                if (co.owner.gameObject == go) co.done = true;
        }

        static List<GameObject> Subtree(GameObject go)
        {
            List<GameObject> all = new List<GameObject> { go };
            for (int i = 0; i < all.Count; i++)
                foreach (Transform child in all[i].transform.children) all.Add(child.gameObject);
            return all;
        }

        internal static void SetActive(GameObject go, bool value)
        {
            if (go.activeSelf == value) return;
            List<GameObject> all = Subtree(go);
            bool[] was = all.ConvertAll(g => g.activeInHierarchy).ToArray();
            go.activeSelf = value;
            if (!running) return;
            for (int i = 0; i < all.Count; i++)
            {
                if (was[i] == all[i].activeInHierarchy) continue;
                if (was[i]) Sleep(all[i]);
                else Wake(all[i]);
            }
        }

        internal static void Added(GameObject go)
        {
            if (running && go.activeInHierarchy) Wake(go);
        }

        /// <summary>
        /// Takes effect at once and never sends OnDestroy, unlike Unity, which delays
        /// Object.Destroy until after the current Update loop and calls OnDestroy.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if (!obj) return;
            if (obj is Component c)
            {
                if (c.enabledCalled) { c.enabledCalled = false; Call(c, "OnDisable", null); }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject go = (GameObject)obj;
            foreach (GameObject g in Subtree(go))
            {
                if (g.activeInHierarchy) Sleep(g);
                g.destroyed = true;
                foreach (Component k in g.components) k.destroyed = true;
                scene.Remove(g);
            }
            go.transform.parent = null;
        }

        /// <summary>
        /// Copies an object with its children and components; a reference inside the copied
        /// hierarchy points at its copy.
        /// </summary>
        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = Copy(source, null, map);
            copy.name = source.name + "(Clone)";
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            foreach (Object o in map.Values)
                if (o is Component k && !(k is Transform))
                    for (Type t = k.GetType(); t != typeof(Object); t = t.BaseType)
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            f.SetValue(k, Remap(f.GetValue(k), map));
            if (running)
                foreach (GameObject g in Subtree(copy))
                    if (g.activeInHierarchy) Wake(g);
            return map[original];
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            copy.activeSelf = source.activeSelf;
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components)
            {
                Component k = (Component)c.Copy();
                k.gameObject = copy;
                k.awoken = k.enabledCalled = k.started = false;
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in source.transform.children) Copy(child.gameObject, copy.transform, map);
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object copy) ? copy : o;
            if (value is Array a)
            {
                Array b = (Array)a.Clone();
                for (int i = 0; i < a.Length; i++) b.SetValue(Remap(a.GetValue(i), map), i);
                return b;
            }
            if (value != null && value.GetType().IsValueType && !value.GetType().IsPrimitive && !value.GetType().IsEnum)
                foreach (FieldInfo f in value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.FieldType.IsPrimitive) f.SetValue(value, Remap(f.GetValue(value), map));
            return value;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            // An inactive owner gives null silently here, while Unity logs an error that the
            // coroutine could not be started because the object is inactive.
            if (!owner.gameObject.activeInHierarchy) return null;
            Coroutine co = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(co);
            Resume(co);
            return co;
        }

        static void Resume(Coroutine co)
        {
            co.frame = frameCount;
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Report(e); more = false; }
            if (!more) { co.done = true; return; }
            co.wait = co.routine.Current;
            if (co.wait is WaitForSeconds w) co.until = Time.time + w.seconds;
        }

        static void Step(bool endOfFrame)
        {
            foreach (Coroutine co in coroutines.ToArray())
            {
                if (co.done || co.owner.destroyed || !running) continue;
                bool ready;
                if (co.wait is WaitForEndOfFrame) ready = endOfFrame;
                else if (endOfFrame) ready = false;
                else if (co.wait is Coroutine other) ready = other.done;
                else if (co.frame == frameCount) ready = false;
                else if (co.wait is WaitForSeconds) ready = Time.time >= co.until;
                else ready = true;
                if (ready) Resume(co);
            }
            coroutines.RemoveAll(co => co.done);
        }

        internal static MethodInfo Method(Type type, string name, int parameters)
        {
            if (methods.TryGetValue((type, name, parameters), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == parameters) { found = m; break; }
            methods[(type, name, parameters)] = found;
            return found;
        }

        /// <summary>Calls a message on a component, as Unity does: a failing script is logged, not fatal.</summary>
        internal static bool Call(Component c, string name, object value)
        {
            MethodInfo m = Method(c.GetType(), name, value == null ? 0 : 1) ?? (value == null ? null : Method(c.GetType(), name, 0));
            if (m == null) return false;
            try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value }); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
            return true;
        }

        static void Report(Exception e) { Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace); }
    }
}
