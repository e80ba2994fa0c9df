// Stand-in for Unity's UnityEngine.GameObject (no Unity on this machine).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true;
        // Not in the scene: a loaded prefab, or a copy still being built.
        internal bool m_IsAsset;
        private string m_Name;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, typeof(Transform))
        {
        }

        internal GameObject(string name, Type transformType)
        {
            m_Name = name;
            m_IsAsset = Engine.s_BuildingAssets > 0;
            m_Transform = (Transform)CreateComponent(transformType);
            m_Components.Add(m_Transform);
            if (!m_IsAsset)
            {
                Engine.s_Objects.Add(this);
            }
        }

        internal override string GetName()
        {
            return m_Name;
        }

        internal override void SetName(string value)
        {
            m_Name = value;
        }

        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws when the tag is not
        /// defined.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public int layer { get; set; }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                GameObject go = this;
                while (true)
                {
                    if (!go.m_ActiveSelf)
                    {
                        return false;
                    }
                    Transform p = go.m_Transform.m_Parent;
                    if (ReferenceEquals(p, null))
                    {
                        return true;
                    }
                    go = p.m_GameObject;
                }
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value || m_Destroyed)
            {
                return;
            }
            bool wasActive = activeInHierarchy;
            m_ActiveSelf = value;
            bool isActive = activeInHierarchy;
            if (m_IsAsset || wasActive == isActive)
            {
                return;
            }
            if (isActive)
            {
                Lifecycle.Activate(this);
            }
            else
            {
                Lifecycle.Deactivate(this);
            }
        }

        internal Component CreateComponent(Type type)
        {
            Component.s_PendingOwner = this;
            Component c;
            try
            {
                c = (Component)Activator.CreateInstance(type, true);
            }
            finally
            {
                Component.s_PendingOwner = null;
            }
            c.m_GameObject = this;
            return c;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (m_Destroyed)
            {
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                if (componentType.IsInstanceOfType(m_Transform))
                {
                    return m_Transform;
                }
                if (componentType == typeof(RectTransform))
                {
                    ReplaceTransform(componentType);
                    return m_Transform;
                }
                return null;
            }
            Component c = CreateComponent(componentType);
            m_Components.Add(c);
            if (!m_IsAsset)
            {
                Lifecycle.ComponentAdded(c);
            }
            return c;
        }

        // A plain Transform becomes a RectTransform (UI objects), keeping its place and values.
        internal void ReplaceTransform(Type transformType)
        {
            Transform old = m_Transform;
            Transform t = (Transform)CreateComponent(transformType);
            t.CopyFrom(old);
            t.m_Parent = old.m_Parent;
            if (!ReferenceEquals(old.m_Parent, null))
            {
                List<Transform> siblings = old.m_Parent.m_Children;
                siblings[siblings.IndexOf(old)] = t;
            }
            t.m_Children.AddRange(old.m_Children);
            foreach (Transform child in t.m_Children)
            {
                child.m_Parent = t;
            }
            old.m_Children.Clear();
            old.m_Parent = null;
            old.m_Destroyed = true;
            m_Components[m_Components.IndexOf(old)] = t;
            m_Transform = t;
        }

        public T GetComponent<T>()
        {
            for (int i = 0; i < m_Components.Count; i++)
            {
                if (m_Components[i] is T)
                {
                    return (T)(object)m_Components[i];
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            for (int i = 0; i < m_Components.Count; i++)
            {
                if (type.IsInstanceOfType(m_Components[i]))
                {
                    return m_Components[i];
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            for (int i = 0; i < m_Components.Count; i++)
            {
                if (m_Components[i] is T)
                {
                    found.Add((T)(object)m_Components[i]);
                }
            }
            return found.ToArray();
        }

        // Depth first, this object included.
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy)
            {
                return default(T);
            }
            List<T> found = new List<T>();
            CollectInChildren(found, false, true);
            return found.Count > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            if (includeInactive || activeInHierarchy)
            {
                CollectInChildren(found, includeInactive, false);
            }
            return found.ToArray();
        }

        private bool CollectInChildren<T>(List<T> found, bool includeInactive, bool firstOnly)
        {
            for (int i = 0; i < m_Components.Count; i++)
            {
                if (m_Components[i] is T)
                {
                    found.Add((T)(object)m_Components[i]);
                    if (firstOnly)
                    {
                        return true;
                    }
                }
            }
            List<Transform> children = m_Transform.m_Children;
            for (int i = 0; i < children.Count; i++)
            {
                GameObject child = children[i].m_GameObject;
                if ((includeInactive || child.m_ActiveSelf) && child.CollectInChildren(found, includeInactive, firstOnly))
                {
                    return true;
                }
            }
            return false;
        }

        // Any visibility, 0 or 1 parameter.
        public void SendMessage(string methodName, object value = null)
        {
            if (m_Destroyed)
            {
                return;
            }
            Component[] components = m_Components.ToArray();
            foreach (Component c in components)
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.m_Destroyed)
                {
                    continue;
                }
                System.Reflection.MethodInfo method = MessageCache.FindMethod(mb.GetType(), methodName, true);
                // A missing method is skipped silently here, unlike Unity, whose default
                // RequireReceiver option logs an error when no component has it.
                if (method != null)
                {
                    Lifecycle.Invoke(mb, method, method.GetParameters().Length == 1 ? new object[] { value } : null);
                }
            }
        }

        // Active scene objects only.
        public static GameObject Find(string name)
        {
            // Only an exact name is matched here, unlike Unity, which also reads a name containing
            // '/' as a path through parents.
            List<GameObject> objects = Engine.s_Objects;
            for (int i = 0; i < objects.Count; i++)
            {
                GameObject go = objects[i];
                if (!go.m_Destroyed && go.m_Name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }
    }
}
