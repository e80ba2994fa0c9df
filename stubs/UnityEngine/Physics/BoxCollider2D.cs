// Stand-in for Unity's UnityEngine.BoxCollider2D (no Unity on this machine).
namespace UnityEngine
{
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1f, 1f);

        // An oriented box in world space (rotation and lossy scale of the hierarchy applied).
        internal override Shape2D WorldShape()
        {
            Matrix2D m = TransformMath.World(transform);
            Vector2 c = m.Point(0f, 0f);
            return Shape2D.Box(c, m.Vector(size.x * 0.5f, 0f), m.Vector(0f, size.y * 0.5f));
        }
    }
}
