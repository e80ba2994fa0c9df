// Stand-in helper (no Unity on this machine): a 2D affine matrix for the physics and RectTransformUtility.
using System;

namespace UnityEngine
{
    // 2D affine map: x' = a*x + b*y + tx, y' = c*x + d*y + ty.
    internal struct Matrix2D
    {
        public float a, b, c, d, tx, ty;

        public static Matrix2D identity
        {
            get { Matrix2D m = new Matrix2D(); m.a = 1f; m.d = 1f; return m; }
        }

        public Vector2 Point(float x, float y)
        {
            return new Vector2(a * x + b * y + tx, c * x + d * y + ty);
        }

        public Vector2 Vector(float x, float y)
        {
            return new Vector2(a * x + b * y, c * x + d * y);
        }

        public Matrix2D Inverse()
        {
            float det = a * d - b * c;
            if (Math.Abs(det) < 1e-12f)
            {
                return identity;
            }
            Matrix2D m = new Matrix2D();
            m.a = d / det;
            m.b = -b / det;
            m.c = -c / det;
            m.d = a / det;
            m.tx = -(m.a * tx + m.b * ty);
            m.ty = -(m.c * tx + m.d * ty);
            return m;
        }
    }
}
