// Stand-in helper (not Unity API): Awake / OnEnable / OnDisable / OnDestroy delivery and destruction, as Unity orders them.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    internal static class Lifecycle
    {
        internal static object Invoke(MonoBehaviour mb, MethodInfo method, object[] args)
        {
            try
            {
                return method.Invoke(mb, args);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                LogException(e);
            }
            return null;
        }

        // A message the type does not have (null) is skipped.
        internal static void Send(MonoBehaviour mb, MethodInfo message)
        {
            if (message != null)
            {
                Invoke(mb, message, null);
            }
        }

        internal static void LogException(Exception e)
        {
            Engine.Log.Add("[Error] " + e);
        }

        // AddComponent on a scene object.
        internal static void ComponentAdded(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (ReferenceEquals(mb, null))
            {
                return;
            }
            Engine.s_Behaviours.Add(mb);
            if (mb.m_GameObject.activeInHierarchy)
            {
                Wake(mb);
            }
        }

        // Flags are set first, so enabled = false inside OnEnable calls OnDisable.
        private static void Wake(MonoBehaviour mb)
        {
            MessageCache m = MessageCache.Get(mb.GetType());
            if (!mb.m_Awoken)
            {
                mb.m_Awoken = true;
                Send(mb, m.awake);
                if (mb.m_Destroyed || !mb.m_GameObject.activeInHierarchy)
                {
                    return;
                }
            }
            if (mb.m_Enabled && !mb.m_OnEnableCalled)
            {
                mb.m_OnEnableCalled = true;
                Send(mb, m.onEnable);
            }
        }

        private static void Disable(MonoBehaviour mb)
        {
            if (mb.m_OnEnableCalled)
            {
                mb.m_OnEnableCalled = false;
                Send(mb, MessageCache.Get(mb.GetType()).onDisable);
            }
        }

        internal static void EnabledChanged(MonoBehaviour mb)
        {
            GameObject go = mb.m_GameObject;
            if (ReferenceEquals(go, null) || go.m_IsAsset || mb.m_Destroyed || !go.activeInHierarchy)
            {
                return;
            }
            if (mb.m_Enabled)
            {
                Wake(mb);
            }
            else
            {
                Disable(mb);
            }
        }

        // go has just become active in the hierarchy.
        internal static void Activate(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                if (go.m_Destroyed || !go.activeInHierarchy)
                {
                    return;
                }
                MonoBehaviour mb = c as MonoBehaviour;
                if (!ReferenceEquals(mb, null) && !mb.m_Destroyed)
                {
                    Wake(mb);
                }
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                GameObject cgo = child.m_GameObject;
                if (!cgo.m_Destroyed && ReferenceEquals(child.m_Parent, go.m_Transform) && cgo.activeInHierarchy)
                {
                    Activate(cgo);
                }
            }
        }

        // go has just become inactive in the hierarchy.
        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (!ReferenceEquals(mb, null) && !mb.m_Destroyed)
                {
                    Disable(mb);
                    StopCoroutines(mb);
                }
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                if (!child.m_GameObject.m_Destroyed)
                {
                    Deactivate(child.m_GameObject);
                }
            }
        }

        private static void StopCoroutines(MonoBehaviour mb)
        {
            while (mb.m_Coroutines.Count > 0)
            {
                Engine.FinishCoroutine(mb.m_Coroutines[mb.m_Coroutines.Count - 1]);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.m_Destroyed)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (!ReferenceEquals(go, null))
            {
                DestroyGameObject(go);
                return;
            }
            Component c = obj as Component;
            if (!ReferenceEquals(c, null))
            {
                DestroyComponent(c);
                return;
            }
            obj.m_Destroyed = true;
        }

        private static void DestroyGameObject(GameObject go)
        {
            if (!go.m_IsAsset)
            {
                if (go.activeInHierarchy)
                {
                    Deactivate(go);
                }
                CallOnDestroy(go);
            }
            Transform t = go.m_Transform;
            if (!ReferenceEquals(t.m_Parent, null))
            {
                t.m_Parent.m_Children.Remove(t);
                t.m_Parent = null;
            }
            MarkDestroyed(go);
        }

        private static void CallOnDestroy(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (!ReferenceEquals(mb, null) && !mb.m_Destroyed)
                {
                    SendOnDestroy(mb);
                }
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                if (!child.m_GameObject.m_Destroyed)
                {
                    CallOnDestroy(child.m_GameObject);
                }
            }
        }

        // Its coroutines stop first; OnDestroy only reaches a behaviour that was awoken.
        private static void SendOnDestroy(MonoBehaviour mb)
        {
            StopCoroutines(mb);
            if (mb.m_Awoken)
            {
                Send(mb, MessageCache.Get(mb.GetType()).onDestroy);
            }
        }

        internal static void MarkDestroyed(GameObject go)
        {
            go.m_Destroyed = true;
            foreach (Component c in go.m_Components)
            {
                c.m_Destroyed = true;
                MonoBehaviour mb = c as MonoBehaviour;
                if (!ReferenceEquals(mb, null))
                {
                    StopCoroutines(mb);
                }
            }
            foreach (Transform child in go.m_Transform.m_Children)
            {
                MarkDestroyed(child.m_GameObject);
            }
        }

        private static void DestroyComponent(Component c)
        {
            if (c is Transform)
            {
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                return;
            }
            GameObject go = c.m_GameObject;
            MonoBehaviour mb = c as MonoBehaviour;
            if (!ReferenceEquals(mb, null) && !ReferenceEquals(go, null) && !go.m_IsAsset)
            {
                Disable(mb);
                SendOnDestroy(mb);
            }
            if (!ReferenceEquals(go, null))
            {
                go.m_Components.Remove(c);
            }
            c.m_Destroyed = true;
        }

        internal static void CallStart(MonoBehaviour mb)
        {
            MessageCache m = MessageCache.Get(mb.GetType());
            if (m.start == null)
            {
                return;
            }
            IEnumerator routine = Invoke(mb, m.start, null) as IEnumerator;
            if (routine != null && Engine.CanStartCoroutine(mb))
            {
                Engine.StartCoroutine(mb, routine, "Start");
            }
        }
    }
}
