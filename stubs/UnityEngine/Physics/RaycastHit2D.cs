// Stand-in for Unity's UnityEngine.RaycastHit2D (no Unity on this machine).
namespace UnityEngine
{
    public struct RaycastHit2D
    {
        private Collider2D m_Collider;
        private Vector2 m_Point;
        private float m_Distance;

        internal RaycastHit2D(Collider2D collider, Vector2 point, float distance)
        {
            m_Collider = collider;
            m_Point = point;
            m_Distance = distance;
        }

        public Collider2D collider { get { return m_Collider; } }

        public Vector2 point { get { return m_Point; } }

        public float distance { get { return m_Distance; } }
    }
}
