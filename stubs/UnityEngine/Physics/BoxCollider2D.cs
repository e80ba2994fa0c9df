// Stand-in for Unity's UnityEngine.BoxCollider2D (no Unity on this machine).
namespace UnityEngine
{
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1f, 1f);

        // An oriented box in world space (rotation and lossy scale of the hierarchy applied).
        internal override Shape2D WorldShape()
        {
            Vector2 c = transform.TransformPoint(Vector3.zero);
            Vector2 u = (Vector2)transform.TransformPoint(new Vector3(size.x * 0.5f, 0f, 0f)) - c;
            Vector2 v = (Vector2)transform.TransformPoint(new Vector3(0f, size.y * 0.5f, 0f)) - c;
            return Shape2D.Box(c, u, v);
        }
    }
}
