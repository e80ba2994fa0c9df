// Stand-in helper (no Unity on this machine): world matrices of transforms, used by the 2D physics and RectTransformUtility.
using System;

namespace UnityEngine
{
    internal static class TransformMath
    {
        public static Matrix2D World(Transform t)
        {
            return RelativeTo(t, null);
        }

        // Relative to the ancestor root (root's own transform excluded): full 3D chain, then the xy part.
        public static Matrix2D RelativeTo(Transform t, Transform root)
        {
            double[] m = { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0 };
            for (Transform cur = t; cur != null && !ReferenceEquals(cur, root); cur = cur.parent)
            {
                m = Mul(Local(cur), m);
            }
            Matrix2D r = new Matrix2D();
            r.a = (float)m[0]; r.b = (float)m[1]; r.tx = (float)m[3];
            r.c = (float)m[4]; r.d = (float)m[5]; r.ty = (float)m[7];
            return r;
        }

        private static double[] Local(Transform t)
        {
            Quaternion q = t.localRotation;
            Vector3 p = t.localPosition;
            Vector3 s = t.localScale;
            double x = q.x, y = q.y, z = q.z, w = q.w;
            double n = Math.Sqrt(x * x + y * y + z * z + w * w);
            if (n < 1e-9)
            {
                x = 0; y = 0; z = 0; w = 1;
            }
            else
            {
                x /= n; y /= n; z /= n; w /= n;
            }
            double r00 = 1 - 2 * (y * y + z * z), r01 = 2 * (x * y - w * z), r02 = 2 * (x * z + w * y);
            double r10 = 2 * (x * y + w * z), r11 = 1 - 2 * (x * x + z * z), r12 = 2 * (y * z - w * x);
            double r20 = 2 * (x * z - w * y), r21 = 2 * (y * z + w * x), r22 = 1 - 2 * (x * x + y * y);
            return new double[]
            {
                r00 * s.x, r01 * s.y, r02 * s.z, p.x,
                r10 * s.x, r11 * s.y, r12 * s.z, p.y,
                r20 * s.x, r21 * s.y, r22 * s.z, p.z
            };
        }

        private static double[] Mul(double[] p, double[] q)
        {
            double[] m = new double[12];
            for (int r = 0; r < 3; r++)
            {
                for (int c = 0; c < 4; c++)
                {
                    double v = p[r * 4] * q[c] + p[r * 4 + 1] * q[4 + c] + p[r * 4 + 2] * q[8 + c];
                    if (c == 3)
                    {
                        v += p[r * 4 + 3];
                    }
                    m[r * 4 + c] = v;
                }
            }
            return m;
        }
    }
}
