// Stand-in helper (no Unity on this machine): a collider's world shape (circle, or box as centre + two half-axes) and its tests.
using System;

namespace UnityEngine
{
    internal struct Shape2D
    {
        public bool circle;
        public float cx, cy;
        public float ux, uy, vx, vy;
        public float r;
        public float minX, minY, maxX, maxY;

        public static Shape2D Circle(Vector2 c, float radius)
        {
            Shape2D s = new Shape2D();
            s.circle = true;
            s.cx = c.x;
            s.cy = c.y;
            s.r = Math.Abs(radius);
            s.Bound();
            return s;
        }

        public static Shape2D Box(Vector2 c, Vector2 u, Vector2 v)
        {
            Shape2D s = new Shape2D();
            s.cx = c.x;
            s.cy = c.y;
            s.ux = u.x; s.uy = u.y; s.vx = v.x; s.vy = v.y;
            s.Bound();
            return s;
        }

        public Shape2D Moved(float dx, float dy)
        {
            Shape2D s = this;
            s.cx += dx; s.cy += dy;
            s.minX += dx; s.maxX += dx; s.minY += dy; s.maxY += dy;
            return s;
        }

        private void Bound()
        {
            float ex = circle ? r : Math.Abs(ux) + Math.Abs(vx);
            float ey = circle ? r : Math.Abs(uy) + Math.Abs(vy);
            minX = cx - ex; maxX = cx + ex;
            minY = cy - ey; maxY = cy + ey;
        }

        public bool BoundsNear(Shape2D o, float margin)
        {
            return minX <= o.maxX + margin && o.minX <= maxX + margin && minY <= o.maxY + margin && o.minY <= maxY + margin;
        }

        // Signed gap between two shapes (negative = overlap depth along the best axis).
        public static float Separation(Shape2D p, Shape2D q)
        {
            if (p.circle && q.circle)
            {
                return Len(q.cx - p.cx, q.cy - p.cy) - p.r - q.r;
            }
            if (p.circle)
            {
                return q.SignedDistance(p.cx, p.cy) - p.r;
            }
            if (q.circle)
            {
                return p.SignedDistance(q.cx, q.cy) - q.r;
            }
            float best = float.NegativeInfinity;
            best = Math.Max(best, AxisGap(p, q, -p.uy, p.ux));
            best = Math.Max(best, AxisGap(p, q, -p.vy, p.vx));
            best = Math.Max(best, AxisGap(p, q, -q.uy, q.ux));
            best = Math.Max(best, AxisGap(p, q, -q.vy, q.vx));
            return best;
        }

        // Unit direction that pushes p out of q: between the centres, from q's outline to p's centre,
        // or along the axis of the shallowest box overlap.
        public static Vector2 Normal(Shape2D p, Shape2D q)
        {
            float nx, ny;
            if (p.circle && q.circle)
            {
                nx = p.cx - q.cx; ny = p.cy - q.cy;
            }
            else if (p.circle)
            {
                float x, y;
                q.Closest(p.cx, p.cy, out x, out y);
                float sign = q.Contains(p.cx, p.cy) ? -1f : 1f;
                nx = (p.cx - x) * sign; ny = (p.cy - y) * sign;
            }
            else if (q.circle)
            {
                return Normal(q, p) * -1f;
            }
            else
            {
                float[] axes = { -p.uy, p.ux, -p.vy, p.vx, -q.uy, q.ux, -q.vy, q.vx };
                float best = float.NegativeInfinity;
                nx = 0f; ny = 1f;
                for (int i = 0; i < axes.Length; i += 2)
                {
                    float gap = AxisGap(p, q, axes[i], axes[i + 1]);
                    if (gap > best)
                    {
                        best = gap;
                        nx = axes[i]; ny = axes[i + 1];
                    }
                }
                if ((p.cx - q.cx) * nx + (p.cy - q.cy) * ny < 0f)
                {
                    nx = -nx; ny = -ny;
                }
            }
            float l = Len(nx, ny);
            return l < 1e-12f ? new Vector2(0f, 1f) : new Vector2(nx / l, ny / l);
        }

        private static float AxisGap(Shape2D p, Shape2D q, float nx, float ny)
        {
            float l = Len(nx, ny);
            if (l < 1e-12f)
            {
                return float.NegativeInfinity;
            }
            nx /= l; ny /= l;
            float rp = Math.Abs(p.ux * nx + p.uy * ny) + Math.Abs(p.vx * nx + p.vy * ny);
            float rq = Math.Abs(q.ux * nx + q.uy * ny) + Math.Abs(q.vx * nx + q.vy * ny);
            return Math.Abs((q.cx - p.cx) * nx + (q.cy - p.cy) * ny) - rp - rq;
        }

        // Box only: distance from a point to the box outline, negative inside.
        private float SignedDistance(float px, float py)
        {
            float x, y;
            Closest(px, py, out x, out y);
            float dist = Len(px - x, py - y);
            return Contains(px, py) ? -dist : dist;
        }

        // Box only: whether a point lies inside the box.
        private bool Contains(float px, float py)
        {
            float s, t;
            ToLocal(px - cx, py - cy, out s, out t);
            return Math.Abs(s) <= 1f && Math.Abs(t) <= 1f;
        }

        // Box only: the nearest point of the box outline to a point.
        private void Closest(float px, float py, out float x, out float y)
        {
            float ax = cx - ux - vx, ay = cy - uy - vy;
            float bx = cx + ux - vx, by = cy + uy - vy;
            float ccx = cx + ux + vx, ccy = cy + uy + vy;
            float dx = cx - ux + vx, dy = cy - uy + vy;
            float best = float.PositiveInfinity;
            x = px; y = py;
            Nearer(px, py, ax, ay, bx, by, ref best, ref x, ref y);
            Nearer(px, py, bx, by, ccx, ccy, ref best, ref x, ref y);
            Nearer(px, py, ccx, ccy, dx, dy, ref best, ref x, ref y);
            Nearer(px, py, dx, dy, ax, ay, ref best, ref x, ref y);
        }

        // Keeps the nearest point of segment a-b to p when it is nearer than the best so far.
        private static void Nearer(float px, float py, float ax, float ay, float bx, float by, ref float best, ref float x, ref float y)
        {
            float ex = bx - ax, ey = by - ay;
            float l2 = ex * ex + ey * ey;
            float k = l2 > 0f ? Math.Max(0f, Math.Min(1f, ((px - ax) * ex + (py - ay) * ey) / l2)) : 0f;
            float d = Len(px - (ax + ex * k), py - (ay + ey * k));
            if (d < best)
            {
                best = d;
                x = ax + ex * k; y = ay + ey * k;
            }
        }

        private void ToLocal(float x, float y, out float s, out float t)
        {
            float det = ux * vy - vx * uy;
            s = (x * vy - vx * y) / det;
            t = (ux * y - x * uy) / det;
        }

        // Entry distance along the unit direction, or -1 for no hit within maxDist.
        public float Raycast(float ox, float oy, float dx, float dy, float maxDist)
        {
            if (circle)
            {
                float fx = ox - cx, fy = oy - cy;
                float b = fx * dx + fy * dy;
                float c = fx * fx + fy * fy - r * r;
                if (c <= 0f)
                {
                    return 0f;
                }
                float disc = b * b - c;
                if (disc < 0f)
                {
                    return -1f;
                }
                float hit = -b - (float)Math.Sqrt(disc);
                return hit >= 0f && hit <= maxDist ? hit : -1f;
            }
            float s0, t0, ds, dt;
            ToLocal(ox - cx, oy - cy, out s0, out t0);
            ToLocal(dx, dy, out ds, out dt);
            float enter = 0f, exit = maxDist;
            if (!Clip(s0, ds, ref enter, ref exit) || !Clip(t0, dt, ref enter, ref exit))
            {
                return -1f;
            }
            return enter;
        }

        private static bool Clip(float p0, float dp, ref float enter, ref float exit)
        {
            if (Math.Abs(dp) < 1e-12f)
            {
                return Math.Abs(p0) <= 1f;
            }
            float a = (-1f - p0) / dp, b = (1f - p0) / dp;
            if (a > b)
            {
                float tmp = a; a = b; b = tmp;
            }
            enter = Math.Max(enter, a);
            exit = Math.Min(exit, b);
            return enter <= exit;
        }

        private static float Len(float x, float y)
        {
            return (float)Math.Sqrt(x * x + y * y);
        }
    }
}
