// Stand-in for Unity's UnityEngine.Collision2D (no Unity on this machine).
namespace UnityEngine
{
    // Describes the other side of a contact, as seen by the receiving side.
    public class Collision2D
    {
        private readonly Collider2D m_Collider;
        private readonly Collider2D m_OtherCollider;
        private readonly GameObject m_GameObject;
        private readonly Transform m_Transform;

        internal Collision2D(Collider2D other, GameObject otherObject, Transform otherTransform, Collider2D self)
        {
            m_Collider = other;
            m_GameObject = otherObject;
            m_Transform = otherTransform;
            m_OtherCollider = self;
        }

        public Collider2D collider { get { return m_Collider; } }

        public Collider2D otherCollider { get { return m_OtherCollider; } }

        public GameObject gameObject { get { return m_GameObject; } }

        public Transform transform { get { return m_Transform; } }
    }
}
