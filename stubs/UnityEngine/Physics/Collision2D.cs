// Stand-in for Unity's UnityEngine.Collision2D (no Unity on this machine).
namespace UnityEngine
{
    // Describes the other side of a contact, as seen by the receiving side: its Rigidbody2D's object
    // when it has one, else its collider's object.
    public class Collision2D
    {
        private readonly GameObject m_GameObject;

        internal Collision2D(GameObject otherObject)
        {
            m_GameObject = otherObject;
        }

        public GameObject gameObject { get { return m_GameObject; } }

        public Transform transform { get { return m_GameObject.transform; } }
    }
}
