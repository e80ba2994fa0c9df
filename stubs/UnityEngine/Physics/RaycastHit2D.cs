// Stand-in for Unity's UnityEngine.RaycastHit2D (no Unity on this machine).
namespace UnityEngine
{
    /// <summary>
    /// Holds only the collider and distance, unlike Unity's, which also gives point, normal and
    /// fraction.
    /// </summary>
    public struct RaycastHit2D
    {
        private Collider2D m_Collider;
        private float m_Distance;

        internal RaycastHit2D(Collider2D collider, float distance)
        {
            m_Collider = collider;
            m_Distance = distance;
        }

        public Collider2D collider { get { return m_Collider; } }

        public float distance { get { return m_Distance; } }
    }
}
