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
            Vector3 scale = transform.lossyScale;
            return Shape2D.Circle(transform.TransformPoint(Vector3.zero), radius * Math.Max(Math.Abs(scale.x), Math.Abs(scale.y)));
        }
    }
}
