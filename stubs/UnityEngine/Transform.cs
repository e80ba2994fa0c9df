// Stand-in for Unity's UnityEngine.Transform (no Unity on this machine).
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Holds local position, rotation and scale, and composes world values up the parent chain;
    /// SetParent also activates or deactivates the object when its activeInHierarchy changes.
    /// </summary>
    public class Transform : Component
    {
        internal Vector3 m_LocalPosition;
        internal Quaternion m_LocalRotation = Quaternion.identity;
        internal Vector3 m_LocalScale = Vector3.one;
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();

        protected Transform()
        {
        }

        internal virtual void CopyFrom(Transform source)
        {
            m_LocalPosition = source.m_LocalPosition;
            m_LocalRotation = source.m_LocalRotation;
            m_LocalScale = source.m_LocalScale;
        }

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        public Quaternion localRotation
        {
            get { return m_LocalRotation; }
            set { m_LocalRotation = Quaternion.Normalize(value); }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return m_LocalRotation.eulerAngles; }
            set { m_LocalRotation = Quaternion.Euler(value); }
        }

        public Vector3 position
        {
            get { return ReferenceEquals(m_Parent, null) ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
            set { m_LocalPosition = ReferenceEquals(m_Parent, null) ? value : m_Parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return ReferenceEquals(m_Parent, null) ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
            set
            {
                Quaternion q = Quaternion.Normalize(value);
                m_LocalRotation = ReferenceEquals(m_Parent, null) ? q : Quaternion.Normalize(Quaternion.Inverse(m_Parent.rotation) * q);
            }
        }

        /// <summary>
        /// Unlike Unity, which derives this from the whole world matrix, this is a plain per-axis
        /// product, so a rotated parent with unequal scales gives another value.
        /// </summary>
        public Vector3 lossyScale
        {
            get { return ReferenceEquals(m_Parent, null) ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale); }
        }

        // A turn about z only: the game's lines lie in the xy plane.
        public Vector3 right
        {
            // Unlike Unity, there is no getter, and value.z is ignored.
            set
            {
                rotation = Quaternion.Euler(0f, 0f, (float)(System.Math.Atan2(value.y, value.x) * 180.0 / System.Math.PI));
            }
        }

        public Vector3 TransformPoint(Vector3 point)
        {
            Vector3 p = m_LocalPosition + m_LocalRotation * Vector3.Scale(m_LocalScale, point);
            return ReferenceEquals(m_Parent, null) ? p : m_Parent.TransformPoint(p);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 p = ReferenceEquals(m_Parent, null) ? point : m_Parent.InverseTransformPoint(point);
            p = Quaternion.Inverse(m_LocalRotation) * (p - m_LocalPosition);
            return new Vector3(Divide(p.x, m_LocalScale.x), Divide(p.y, m_LocalScale.y), Divide(p.z, m_LocalScale.z));
        }

        private static float Divide(float a, float b)
        {
            return b == 0f ? 0f : a / b;
        }

        // Keeps the world position, rotation and scale, as Unity.
        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, m_Parent))
            {
                return;
            }
            GameObject go = m_GameObject;
            bool wasActive = go.activeInHierarchy;
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            Vector3 worldScale = lossyScale;
            if (!ReferenceEquals(m_Parent, null))
            {
                m_Parent.m_Children.Remove(this);
            }
            m_Parent = parent;
            if (!ReferenceEquals(parent, null))
            {
                parent.m_Children.Add(this);
            }
            if (worldPositionStays)
            {
                rotation = worldRotation;
                if (ReferenceEquals(parent, null))
                {
                    m_LocalScale = worldScale;
                }
                else
                {
                    Vector3 ps = parent.lossyScale;
                    m_LocalScale = new Vector3(Divide(worldScale.x, ps.x), Divide(worldScale.y, ps.y), Divide(worldScale.z, ps.z));
                }
                position = worldPosition;
            }
            bool isActive = go.activeInHierarchy;
            if (!go.m_IsAsset && !go.m_Destroyed && wasActive != isActive)
            {
                if (isActive)
                {
                    Lifecycle.Activate(go);
                }
                else
                {
                    Lifecycle.Deactivate(go);
                }
            }
        }

        public int childCount
        {
            get { return m_Children.Count; }
        }

        public Transform GetChild(int index)
        {
            return m_Children[index];
        }

        // A direct child by name.
        public Transform Find(string n)
        {
            // Unlike Unity, a name containing '/' is not walked as a path; it only matches a
            // direct child of exactly that name.
            foreach (Transform child in m_Children)
            {
                if (child.name == n)
                {
                    return child;
                }
            }
            return null;
        }

        public void SetAsLastSibling()
        {
            // Unlike Unity, which reorders root objects in the scene, a transform without a parent
            // is left as it is.
            if (!ReferenceEquals(m_Parent, null) && m_Parent.m_Children.Remove(this))
            {
                m_Parent.m_Children.Add(this);
            }
        }
    }
}
