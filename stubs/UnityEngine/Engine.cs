// Host hooks of the Unity stand-in (not Unity API): the frame loop, scene reset and log used by the start program and tests.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> s_Objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        private static readonly List<Object> s_PendingDestroy = new List<Object>();
        // While above 0, new GameObjects are assets (prefab loading, Instantiate building its copy).
        internal static int s_BuildingAssets;

        // Debug lines ("[Log] ...", "[Error] ...") and exceptions thrown by game code.
        public static List<string> Log { get; } = new List<string>();

        // One frame: Start, Update, coroutines, physics, deferred Destroy, OnGUI.
        public static void Step()
        {
            // A frame here sends only Start, Update and OnGUI among the per-frame messages, unlike
            // Unity, which also runs FixedUpdate and LateUpdate passes.
            Time.s_Time += Time.deltaTime;
            Time.frameCount++;

            int count = s_Behaviours.Count;
            for (int i = 0; i < count; i++)
            {
                MonoBehaviour mb = s_Behaviours[i];
                if (!mb.m_Started && mb.m_Awoken && !mb.m_Destroyed && mb.m_Enabled && mb.m_GameObject.activeInHierarchy)
                {
                    mb.m_Started = true;
                    Lifecycle.CallStart(mb);
                }
            }
            for (int i = 0; i < count; i++)
            {
                MonoBehaviour mb = s_Behaviours[i];
                if (IsRunning(mb))
                {
                    Lifecycle.Send(mb, MessageCache.Get(mb.GetType()).update);
                }
            }

            AdvanceCoroutines();

            try
            {
                // Physics steps once per frame by deltaTime, after Update, unlike Unity, which
                // steps at a fixed timestep, zero or more times, before Update.
                Physics2D.Simulate(Time.deltaTime);
            }
            catch (Exception e)
            {
                Lifecycle.LogException(e);
            }

            ProcessPendingDestroys();

            GUI.ClearLabels();
            // OnGUI is sent once per frame here, unlike Unity, which calls it once per GUI event,
            // layout and repaint among them.
            for (int i = 0; i < s_Behaviours.Count; i++)
            {
                MonoBehaviour mb = s_Behaviours[i];
                if (IsRunning(mb))
                {
                    Lifecycle.Send(mb, MessageCache.Get(mb.GetType()).onGUI);
                }
            }

            s_Behaviours.RemoveAll(b => b.m_Destroyed);
            s_Objects.RemoveAll(o => o.m_Destroyed);
            s_Coroutines.RemoveAll(c => c.finished);
        }

        // Started, enabled and live: gets Update and OnGUI.
        private static bool IsRunning(MonoBehaviour mb)
        {
            return mb.m_Started && !mb.m_Destroyed && mb.m_Enabled && mb.m_GameObject.activeInHierarchy;
        }

        public static void Run(float seconds)
        {
            double elapsed = 0;
            while (elapsed + 1e-6 < seconds)
            {
                Step();
                elapsed += Time.deltaTime;
            }
        }

        // As loading a new scene (DontDestroyOnLoad objects go too); time and log reset.
        public static void ClearScene()
        {
            for (int pass = 0; pass < 4; pass++)
            {
                List<GameObject> roots = SceneRoots();
                if (roots.Count == 0)
                {
                    break;
                }
                foreach (GameObject root in roots)
                {
                    Lifecycle.DestroyNow(root);
                }
            }
            foreach (GameObject go in s_Objects)
            {
                if (!go.m_Destroyed)
                {
                    Lifecycle.MarkDestroyed(go);
                }
            }
            s_Objects.Clear();
            s_Behaviours.Clear();
            foreach (Coroutine c in s_Coroutines)
            {
                c.finished = true;
            }
            s_Coroutines.Clear();
            s_PendingDestroy.Clear();
            Time.s_Time = 0;
            Time.frameCount = 0;
            Log.Clear();
            GUI.ClearLabels();
            Input.Clear();
        }

        public static List<GameObject> SceneRoots()
        {
            List<GameObject> roots = new List<GameObject>();
            foreach (GameObject go in s_Objects)
            {
                if (!go.m_Destroyed && ReferenceEquals(go.m_Transform.m_Parent, null))
                {
                    roots.Add(go);
                }
            }
            return roots;
        }

        internal static void DestroyLater(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.m_Destroyed)
            {
                return;
            }
            if (!s_PendingDestroy.Contains(obj))
            {
                s_PendingDestroy.Add(obj);
            }
        }

        private static void ProcessPendingDestroys()
        {
            for (int pass = 0; pass < 100 && s_PendingDestroy.Count > 0; pass++)
            {
                Object[] batch = s_PendingDestroy.ToArray();
                s_PendingDestroy.Clear();
                foreach (Object obj in batch)
                {
                    Lifecycle.DestroyNow(obj);
                }
            }
        }

        internal static bool CanStartCoroutine(MonoBehaviour mb)
        {
            GameObject go = mb.m_GameObject;
            if (mb.m_Destroyed || ReferenceEquals(go, null) || go.m_IsAsset || !go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + (ReferenceEquals(go, null) ? "" : go.name) + "' is inactive!");
                return false;
            }
            return true;
        }

        // Runs the routine to its first yield at once, as Unity.
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string methodName)
        {
            if (!CanStartCoroutine(mb))
            {
                return null;
            }
            Coroutine c = new Coroutine(mb, routine, methodName);
            mb.m_Coroutines.Add(c);
            s_Coroutines.Add(c);
            MoveNext(c);
            return c;
        }

        internal static void FinishCoroutine(Coroutine c)
        {
            c.finished = true;
            c.owner.m_Coroutines.Remove(c);
        }

        private static void AdvanceCoroutines()
        {
            int count = s_Coroutines.Count;
            for (int i = 0; i < count; i++)
            {
                Coroutine c = s_Coroutines[i];
                if (!c.finished && c.lastFrame < Time.frameCount && IsReady(c))
                {
                    MoveNext(c);
                }
            }
        }

        private static bool IsReady(Coroutine c)
        {
            object wait = c.waitFor;
            if (wait == null)
            {
                return true;
            }
            if (wait is WaitForSeconds)
            {
                return Time.s_Time + 1e-6 >= c.resumeTime;
            }
            AsyncOperation op = wait as AsyncOperation;
            if (op != null)
            {
                return op.isDone;
            }
            // Any other yielded object, a nested Coroutine included, resumes next frame here,
            // unlike Unity, which waits until a yielded Coroutine finishes.
            return true;
        }

        private static void MoveNext(Coroutine c)
        {
            c.lastFrame = Time.frameCount;
            c.waitFor = null;
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Lifecycle.LogException(e);
                more = false;
            }
            if (!more)
            {
                FinishCoroutine(c);
                return;
            }
            if (c.finished)
            {
                return;
            }
            object current = c.routine.Current;
            WaitForSeconds wfs = current as WaitForSeconds;
            if (wfs != null)
            {
                c.resumeTime = Time.s_Time + wfs.seconds;
                c.waitFor = wfs;
                return;
            }
            c.waitFor = current;
        }
    }
}
