// Stand-in for Unity's UnityEngine.Component (no Unity on this machine).
using System;

namespace UnityEngine
{
    public class Component : Object
    {
        // Set by GameObject.CreateComponent so that gameObject is known inside constructors.
        [ThreadStatic]
        internal static GameObject s_PendingOwner;

        internal GameObject m_GameObject;

        public Component()
        {
            m_GameObject = s_PendingOwner;
            s_PendingOwner = null;
        }

        internal override string GetName()
        {
            return ReferenceEquals(m_GameObject, null) ? null : m_GameObject.name;
        }

        internal override void SetName(string value)
        {
            if (!ReferenceEquals(m_GameObject, null))
            {
                m_GameObject.name = value;
            }
        }

        public GameObject gameObject
        {
            get { return m_GameObject; }
        }

        public Transform transform
        {
            // Without an owner, transform is null here; in Unity every component has one.
            get { return ReferenceEquals(m_GameObject, null) ? null : m_GameObject.m_Transform; }
        }

        public string tag
        {
            get { return m_GameObject.tag; }
            set { m_GameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return m_GameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return m_GameObject.GetComponentsInChildren<T>(includeInactive);
        }
    }
}
