// Stand-in for Unity's UnityEngine.CircleCollider2D (no Unity on this machine).
using System;

namespace UnityEngine
{
    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        // Radius scaled by the larger of the world x/y scales, as Unity does.
        internal override Shape2D WorldShape()
        {
            Matrix2D m = TransformMath.World(transform);
            Vector2 c = m.Point(0f, 0f);
            float sx = m.Vector(1f, 0f).magnitude;
            float sy = m.Vector(0f, 1f).magnitude;
            return Shape2D.Circle(c, radius * Math.Max(sx, sy));
        }
    }
}
