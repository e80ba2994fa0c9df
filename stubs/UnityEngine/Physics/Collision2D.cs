// Stand-in for Unity's UnityEngine.Collision2D (no Unity on this machine).
namespace UnityEngine
{
    // Describes the other side of a contact, as seen by the receiving side.
    public class Collision2D
    {
        private readonly GameObject m_GameObject;
        private readonly Transform m_Transform;

        internal Collision2D(GameObject otherObject, Transform otherTransform)
        {
            m_GameObject = otherObject;
            m_Transform = otherTransform;
        }

        public GameObject gameObject { get { return m_GameObject; } }

        public Transform transform { get { return m_Transform; } }
    }
}
