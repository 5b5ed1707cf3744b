// Stand-in for Unity's player loop (not the real engine; stand-in-only API, the game never calls it): the start and the tests drive frames with it.
//   PlayerLoop.Step()            one frame: Time advances by 1/targetFrameRate (60 when unset); pending Start; Update; coroutines
//                                (resumed the frame after they yield, or once the AsyncOperation they yield is done); LateUpdate;
//                                then the Destroy calls of the frame take effect.
//   PlayerLoop.Run(seconds)      steps frames until that much game time has passed, as fast as possible.
//   PlayerLoop.exceptionCount    exceptions thrown by callbacks or coroutine steps, or passed to ReportException;
//                                each is printed to stderr and the loop goes on, as in Unity.
//   PlayerLoop.ReportException(e) for other stand-ins and the start to report an exception the same way.
//   PlayerLoop.Reset()           destroys every object (templates too) and clears all stand-in state: time, frame count, counter,
//                                Resources cache, targetFrameRate, pending destroys, coroutines.
// Life cycle (called by name through reflection, private or public, inherited too; the game's classes define only these): Awake once
// when the object is first active in the hierarchy (at once in AddComponent/Instantiate/SetActive); Start once before its first Update
// (at the start of the next Step); Update and LateUpdate every frame while active and enabled. Templates (GameObject.CreatePrefab) and
// inactive objects get nothing. Deactivating or destroying an object stops its coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        public static int exceptionCount;

        static readonly LinkedList<GameObject> s_Roots = new LinkedList<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();   // awoken, not destroyed
        static readonly List<MonoBehaviour> s_UpdateList = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> s_LateUpdateList = new List<MonoBehaviour>();
        static bool s_Dirty;
        static List<MonoBehaviour> s_PendingStart = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<GameObject> s_DestroyQueue = new List<GameObject>();

        // ---------------- frame loop ----------------
        public static void Step()
        {
            Time.Advance();
            RunPendingStarts();
            Rebuild();
            for (int i = 0; i < s_UpdateList.Count; i++)
            {
                MonoBehaviour mb = s_UpdateList[i];
                if (mb.m_Started && mb.isActiveAndEnabled) Call(mb.m_Update);
            }
            StepCoroutines();
            Rebuild();
            for (int i = 0; i < s_LateUpdateList.Count; i++)
            {
                MonoBehaviour mb = s_LateUpdateList[i];
                if (mb.m_Started && mb.isActiveAndEnabled) Call(mb.m_LateUpdate);
            }
            foreach (GameObject go in s_DestroyQueue) DestroyNow(go);
            s_DestroyQueue.Clear();
        }

        public static void Run(float seconds)
        {
            double end = Time.s_UnscaledTime + seconds;
            while (Time.s_UnscaledTime < end - 1e-6) Step();
        }

        public static void ReportException(Exception e)
        {
            if (e is TargetInvocationException tie && tie.InnerException != null) e = tie.InnerException;
            exceptionCount++;
            Console.Error.WriteLine(e.ToString());
        }

        public static void Reset()
        {
            foreach (GameObject go in new List<GameObject>(s_Roots)) DestroyNow(go);
            s_Roots.Clear();
            s_Behaviours.Clear();
            s_UpdateList.Clear();
            s_LateUpdateList.Clear();
            s_PendingStart.Clear();
            s_Coroutines.Clear();
            s_DestroyQueue.Clear();
            s_Dirty = false;
            Time.Reset();
            Resources.Reset();
            Application.targetFrameRate = -1;
            exceptionCount = 0;
        }

        // ---------------- registry of objects ----------------
        internal static void AddRoot(GameObject go)
        {
            if (go.m_RootNode == null && !go.m_Destroyed) go.m_RootNode = s_Roots.AddLast(go);
        }

        internal static void RemoveRoot(GameObject go)
        {
            if (go.m_RootNode == null) return;
            if (go.m_RootNode.List != null) s_Roots.Remove(go.m_RootNode);
            go.m_RootNode = null;
        }

        // every live object, depth first from the roots, in creation order
        internal static IEnumerable<GameObject> LiveObjects()
        {
            Stack<Transform> stack = new Stack<Transform>();
            foreach (GameObject root in new List<GameObject>(s_Roots))
            {
                if (!root.m_Live) continue;
                stack.Push(root.m_Transform);
                while (stack.Count > 0)
                {
                    Transform t = stack.Pop();
                    if (!t.m_GameObject.m_Live) continue;
                    yield return t.m_GameObject;
                    for (int i = t.m_Children.Count - 1; i >= 0; i--) stack.Push(t.m_Children[i]);
                }
            }
        }

        // ---------------- life cycle ----------------
        internal sealed class Callbacks
        {
            public MethodInfo Awake, Start, Update, LateUpdate;
        }

        static readonly Dictionary<Type, Callbacks> s_Callbacks = new Dictionary<Type, Callbacks>();

        static Callbacks CallbacksOf(Type type)
        {
            if (s_Callbacks.TryGetValue(type, out Callbacks c)) return c;
            c = new Callbacks
            {
                Awake = Find(type, "Awake"),
                Start = Find(type, "Start"),
                Update = Find(type, "Update"),
                LateUpdate = Find(type, "LateUpdate"),
            };
            s_Callbacks[type] = c;
            return c;
        }

        static MethodInfo Find(Type type, string name)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null) return m;
            }
            return null;
        }

        static void Call(Action a)
        {
            try { a(); }
            catch (Exception e) { ReportException(e); }
        }

        static void Call(MethodInfo m, MonoBehaviour mb)
        {
            if (m == null) return;
            try { m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, null, null); }
            catch (Exception e) { ReportException(e); }
        }

        static Action MakeAction(MethodInfo m, MonoBehaviour mb)
        {
            return m == null ? null : (Action)Delegate.CreateDelegate(typeof(Action), mb, m);
        }

        // An object's live state (active in hierarchy, not in a template, not destroyed) may have changed: recompute it for the
        // object and its children, Awake what becomes live for the first time, stop the coroutines of what stops being live.
        internal static void RefreshLive(GameObject go)
        {
            if (go is null || go.m_Destroyed) return;
            Transform parent = go.m_Transform.m_Parent;
            bool live = go.m_ActiveSelf && !go.m_IsPrefab && (parent is null || parent.m_GameObject.m_Live)
                && (!(parent is null) || go.m_RootNode != null);
            if (live == go.m_Live) return;
            go.m_Live = live;
            s_Dirty = true;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (go.m_Live != live) return; // an Awake changed it again; that call did the rest
                if (c.m_Destroyed || !(c is MonoBehaviour mb)) continue;
                if (live) Activate(mb);
                else StopAllCoroutines(mb);
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                if (go.m_Live != live) return;
                if (ReferenceEquals(child.m_Parent, go.m_Transform)) RefreshLive(child.m_GameObject);
            }
        }

        // the behaviour's object is live: Awake if it never was, then wait for Start if enabled
        static void Activate(MonoBehaviour mb)
        {
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                mb.m_Callbacks = CallbacksOf(mb.GetType());
                mb.m_Update = MakeAction(mb.m_Callbacks.Update, mb);
                mb.m_LateUpdate = MakeAction(mb.m_Callbacks.LateUpdate, mb);
                s_Behaviours.Add(mb);
                s_Dirty = true;
                Call(mb.m_Callbacks.Awake, mb);
                if (mb.m_Destroyed || !mb.m_GameObject.m_Live) return;
            }
            if (mb.m_Enabled && !mb.m_Started) s_PendingStart.Add(mb);
        }

        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb && c.m_GameObject.m_Live) Activate(mb);
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            if (mb.m_Destroyed || mb.m_GameObject is null || !mb.m_GameObject.m_Live) return;
            s_Dirty = true;
            if (!mb.m_Awoken) Activate(mb);
            else if (mb.m_Enabled && !mb.m_Started) s_PendingStart.Add(mb);
        }

        static void RunPendingStarts()
        {
            List<MonoBehaviour> list = s_PendingStart;
            s_PendingStart = new List<MonoBehaviour>(); // what a Start activates starts next frame
            foreach (MonoBehaviour mb in list)
            {
                if (mb.m_Started || !mb.isActiveAndEnabled) continue; // re-queued when enabled again
                mb.m_Started = true;
                Call(mb.m_Callbacks.Start, mb);
            }
        }

        static void Rebuild()
        {
            if (!s_Dirty) return;
            s_Dirty = false;
            s_Behaviours.RemoveAll(b => b.m_Destroyed);
            s_UpdateList.Clear();
            s_LateUpdateList.Clear();
            foreach (MonoBehaviour mb in s_Behaviours)
            {
                if (!mb.isActiveAndEnabled) continue;
                if (mb.m_Update != null) s_UpdateList.Add(mb);
                if (mb.m_LateUpdate != null) s_LateUpdateList.Add(mb);
            }
        }

        // ---------------- coroutines ----------------
        internal static void AddCoroutine(Coroutine co)
        {
            s_Coroutines.Add(co);
            Advance(co); // the first step runs at once, as in Unity
        }

        static void StopCoroutine(Coroutine co)
        {
            co.m_Done = true;
            co.m_Owner.m_Coroutines.Remove(co);
        }

        static void StopAllCoroutines(MonoBehaviour mb)
        {
            foreach (Coroutine co in mb.m_Coroutines) co.m_Done = true;
            mb.m_Coroutines.Clear();
        }

        // runs the coroutine until it yields something to wait for, or ends; a yielded IEnumerator runs at once as a sub-coroutine
        static void Advance(Coroutine co)
        {
            while (!co.m_Done)
            {
                IEnumerator top = co.m_Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { ReportException(e); StopCoroutine(co); return; }
                if (co.m_Done) return;
                if (!more)
                {
                    co.m_Stack.Pop();
                    if (co.m_Stack.Count == 0) { StopCoroutine(co); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { co.m_Stack.Push(nested); continue; }
                co.m_Wait = y;
                co.m_YieldFrame = Time.frameCount;
                return;
            }
        }

        // an AsyncOperation waits until done; anything else resumes the next frame
        static bool Ready(Coroutine co)
        {
            if (Time.frameCount <= co.m_YieldFrame) return false;
            return !(co.m_Wait is AsyncOperation op) || op.isDone;
        }

        static void StepCoroutines()
        {
            if (s_Coroutines.Count == 0) return;
            Coroutine[] snapshot = s_Coroutines.ToArray();
            foreach (Coroutine co in snapshot)
                if (!co.m_Done && Ready(co)) Advance(co);
            s_Coroutines.RemoveAll(c => c.m_Done);
        }

        // ---------------- destroy ----------------
        internal static void QueueDestroy(GameObject go) { s_DestroyQueue.Add(go); }

        // the object and everything under it: gone, its coroutines stopped
        static void DestroyNow(GameObject go)
        {
            if (go.m_Destroyed) return;
            Transform parent = go.m_Transform.m_Parent;
            if (parent is null) RemoveRoot(go);
            else RemoveRef(parent.m_Children, go.m_Transform);
            List<GameObject> all = new List<GameObject>();
            Collect(go, all);
            foreach (GameObject g in all)
            {
                g.m_Destroyed = true;
                g.m_Live = false;
                foreach (Component c in g.m_Components)
                {
                    c.m_Destroyed = true;
                    if (c is MonoBehaviour mb) StopAllCoroutines(mb);
                }
            }
            s_Dirty = true;
        }

        // by reference: Unity's Equals makes all destroyed objects equal
        internal static void RemoveRef<T>(List<T> list, T item) where T : class
        {
            for (int i = 0; i < list.Count; i++)
                if (ReferenceEquals(list[i], item)) { list.RemoveAt(i); return; }
        }

        static void Collect(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (Transform child in go.m_Transform.m_Children) Collect(child.m_GameObject, all);
        }
    }
}
