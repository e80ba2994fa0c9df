// Stand-in for Unity's UnityEngine.Rigidbody2D (no Unity on this machine). Moved by Physics2D.Simulate.
namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public RigidbodyType2D bodyType { get; set; } = RigidbodyType2D.Dynamic;

        public Vector2 velocity { get; set; }

        public float gravityScale { get; set; } = 1f;

        public float mass { get; set; } = 1f;

        public float drag { get; set; }

        public PhysicsMaterial2D sharedMaterial { get; set; }

        // Forces added since the last step (ForceMode2D.Force).
        internal Vector2 m_Force;

        public void AddForce(Vector2 force)
        {
            m_Force = m_Force + force;
        }
    }
}
