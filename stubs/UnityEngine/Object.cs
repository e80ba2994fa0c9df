// Stand-in for Unity's UnityEngine.Object (no Unity on this machine).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private string m_Name;
        internal bool m_Destroyed;

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName()
        {
            return m_Name;
        }

        internal virtual void SetName(string value)
        {
            m_Name = value;
        }

        public static void Destroy(Object obj)
        {
            Engine.DestroyLater(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            Lifecycle.DestroyNow(obj);
        }

        // ClearScene destroys these as well, so nothing to record.
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)HierarchyCopier.Copy(original);
        }

        // Live scene objects that are active in the hierarchy (a disabled component still counts).
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            List<GameObject> objects = Engine.s_Objects;
            for (int i = 0; i < objects.Count; i++)
            {
                GameObject go = objects[i];
                if (go.m_Destroyed || !go.activeInHierarchy)
                {
                    continue;
                }
                T asObject = go as T;
                if (asObject != null)
                {
                    found.Add(asObject);
                    // A GameObject that matches T hides its components, so
                    // FindObjectsOfType<Object>() yields only GameObjects here, whereas Unity also
                    // returns components and every other loaded object.
                    continue;
                }
                List<Component> components = go.m_Components;
                for (int j = 0; j < components.Count; j++)
                {
                    T c = components[j] as T;
                    if (c != null && !c.m_Destroyed)
                    {
                        found.Add(c);
                    }
                }
            }
            return found.ToArray();
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            T[] all = FindObjectsOfType<T>();
            return all.Length > 0 ? all[0] : null;
        }

        private static bool CompareBaseObjects(Object lhs, Object rhs)
        {
            bool lhsNull = ReferenceEquals(lhs, null);
            bool rhsNull = ReferenceEquals(rhs, null);
            if (lhsNull && rhsNull)
            {
                return true;
            }
            if (rhsNull)
            {
                return lhs.m_Destroyed;
            }
            if (lhsNull)
            {
                return rhs.m_Destroyed;
            }
            return ReferenceEquals(lhs, rhs);
        }

        public static bool operator ==(Object x, Object y)
        {
            return CompareBaseObjects(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !CompareBaseObjects(x, y);
        }

        public override bool Equals(object other)
        {
            if (other != null && !(other is Object))
            {
                return false;
            }
            return CompareBaseObjects(this, other as Object);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return (m_Destroyed ? "null" : name) + " (" + GetType().FullName + ")";
        }
    }
}
