// Stand-in for Unity's UnityEngine.Collider2D (no Unity on this machine).
namespace UnityEngine
{
    public abstract class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }

        // The Rigidbody2D on this object or the nearest parent, as Unity attaches it.
        public Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody2D body = t.GetComponent<Rigidbody2D>();
                    if (body != null)
                    {
                        return body;
                    }
                }
                return null;
            }
        }

        internal abstract Shape2D WorldShape();
    }
}
