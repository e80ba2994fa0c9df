// Stand-in for Unity's UnityEngine.Physics2D (no Unity on this machine): a minimal step, not a physics engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Bodies never rotate in this step, whereas Unity turns dynamic bodies under off-centre
    /// contacts unless rotation is frozen.
    /// </summary>
    public static class Physics2D
    {
        // Contacts closer than this count as touching.
        private const float Skin = 0.01f;
        // Overlap deeper than this blocks a move.
        private const float Penetration = 1e-4f;

        private static readonly Vector2 Gravity = new Vector2(0f, -9.81f);

        private static List<Contact> s_Contacts = new List<Contact>();

        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity)
        {
            List<RaycastHit2D> hits = new List<RaycastHit2D>();
            float len = direction.magnitude;
            float dx = direction.x / len, dy = direction.y / len;
            // Every live collider is tested, with no layer mask, while Unity's RaycastAll by
            // default skips colliders on the Ignore Raycast layer.
            foreach (Entry e in LiveColliders())
            {
                float d = e.shape.Raycast(origin.x, origin.y, dx, dy, distance);
                if (d >= 0f)
                {
                    hits.Add(new RaycastHit2D(e.collider, d));
                }
            }
            // Nearest first, ties in scene order (OrderBy is stable).
            return hits.OrderBy(h => h.distance).ToArray();
        }

        // Host hook (called by Engine.Step): moves dynamic bodies, then sends contact messages.
        internal static void Simulate(float dt)
        {
            List<Entry> colliders = LiveColliders();
            Dictionary<Rigidbody2D, List<Entry>> byBody = new Dictionary<Rigidbody2D, List<Entry>>(ReferenceEqualityComparer.Instance);
            foreach (Entry e in colliders)
            {
                if (e.hasBody)
                {
                    List<Entry> list;
                    if (!byBody.TryGetValue(e.body, out list))
                    {
                        list = new List<Entry>();
                        byBody.Add(e.body, list);
                    }
                    list.Add(e);
                }
            }
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
            {
                // Kinematic bodies stay put here and their forces are dropped; in Unity a
                // kinematic body still moves by its velocity, only without gravity or forces.
                if (body.bodyType != RigidbodyType2D.Dynamic)
                {
                    body.m_Force = Vector2.zero;
                    continue;
                }
                Vector2 v = body.velocity;
                v = v + Gravity * (body.gravityScale * dt);
                v = v + body.m_Force * (dt / (body.mass > 1e-4f ? body.mass : 1e-4f));
                body.m_Force = Vector2.zero;
                if (body.drag > 0f)
                {
                    v = v * (1f / (1f + dt * body.drag));
                }
                body.velocity = v;
                Vector2 delta = v * dt;
                List<Entry> own;
                byBody.TryGetValue(body, out own);
                // A blocked move stops at the surface; as Unity without bounce, the part of the velocity
                // into the surface is removed and the rest of the move slides along it.
                for (int pass = 0; pass < 3 && (delta.x != 0f || delta.y != 0f); pass++)
                {
                    Vector2 normal = Vector2.zero;
                    float fraction = own == null ? 1f : AllowedFraction(body, own, delta, colliders, out normal);
                    Move(body, own, delta * fraction);
                    if (fraction >= 1f)
                    {
                        break;
                    }
                    // Only this body loses speed: a dynamic body it runs into keeps its velocity
                    // and is not pushed, unlike Unity, where both sides of the contact are
                    // resolved.
                    body.velocity = body.velocity - normal * Math.Min(0f, Vector2.Dot(body.velocity, normal));
                    Vector2 rest = delta * (1f - fraction);
                    // The sliding part keeps its full length because no friction is applied; Unity
                    // slows it by the friction of the colliders' material, and sharedMaterial is
                    // never read here.
                    delta = rest - normal * Math.Min(0f, Vector2.Dot(rest, normal));
                }
            }
            UpdateContacts(colliders);
        }

        private static void Move(Rigidbody2D body, List<Entry> own, Vector2 delta)
        {
            if (delta.x == 0f && delta.y == 0f)
            {
                return;
            }
            body.transform.position = body.transform.position + new Vector3(delta.x, delta.y, 0f);
            if (own != null)
            {
                foreach (Entry e in own)
                {
                    e.shape = e.shape.Moved(delta.x, delta.y);
                }
            }
        }

        // Largest free fraction of the move (bisection), so the body comes to rest touching, and the
        // normal of the surface that blocks it.
        private static float AllowedFraction(Rigidbody2D body, List<Entry> own, Vector2 delta, List<Entry> colliders, out Vector2 normal)
        {
            normal = Vector2.zero;
            List<Shape2D> pairsOwn = new List<Shape2D>();
            List<Shape2D> pairsOther = new List<Shape2D>();
            foreach (Entry e in own)
            {
                if (e.trigger)
                {
                    continue;
                }
                Shape2D s = e.shape;
                // Unity's solver pushes overlapping colliders apart; here an overlap that exists
                // before the move is never resolved, and that pair just stops blocking.
                foreach (Entry o in colliders)
                {
                    // Pairs already overlapping before the move are left alone, so a stuck body can get free.
                    if (!o.trigger && !ReferenceEquals(o.body, body) && Shape2D.Separation(s, o.shape) >= -Penetration)
                    {
                        pairsOwn.Add(s);
                        pairsOther.Add(o.shape);
                    }
                }
            }
            if (!Blocked(pairsOwn, pairsOther, delta.x, delta.y))
            {
                return 1f;
            }
            float lo = 0f, hi = 1f;
            for (int i = 0; i < 12; i++)
            {
                float mid = (lo + hi) * 0.5f;
                if (Blocked(pairsOwn, pairsOther, delta.x * mid, delta.y * mid))
                {
                    hi = mid;
                }
                else
                {
                    lo = mid;
                }
            }
            float deepest = float.PositiveInfinity;
            for (int i = 0; i < pairsOwn.Count; i++)
            {
                Shape2D moved = pairsOwn[i].Moved(delta.x * hi, delta.y * hi);
                float gap = Shape2D.Separation(moved, pairsOther[i]);
                if (gap < deepest)
                {
                    deepest = gap;
                    normal = Shape2D.Normal(moved, pairsOther[i]);
                }
            }
            return lo;
        }

        private static bool Blocked(List<Shape2D> own, List<Shape2D> other, float dx, float dy)
        {
            for (int i = 0; i < own.Count; i++)
            {
                Shape2D moved = own[i].Moved(dx, dy);
                if (moved.BoundsNear(other[i], 0f) && Shape2D.Separation(moved, other[i]) < -Penetration)
                {
                    return true;
                }
            }
            return false;
        }

        private static void UpdateContacts(List<Entry> colliders)
        {
            // Pairs in scene order, as the messages are sent.
            List<Contact> now = new List<Contact>();
            HashSet<Contact> nowSet = new HashSet<Contact>();
            for (int i = 0; i < colliders.Count; i++)
            {
                Entry a = colliders[i];
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Entry b = colliders[j];
                    if (!a.hasBody && !b.hasBody)
                    {
                        continue;
                    }
                    if (a.hasBody && ReferenceEquals(a.body, b.body))
                    {
                        continue;
                    }
                    bool trigger = a.trigger || b.trigger;
                    // As Unity: solid contacts need a dynamic body on one side (kinematic/static pairs do not collide).
                    if (!trigger && !a.dynamic && !b.dynamic)
                    {
                        continue;
                    }
                    if (!a.shape.BoundsNear(b.shape, Skin) || Shape2D.Separation(a.shape, b.shape) > Skin)
                    {
                        continue;
                    }
                    Contact c = new Contact(a, b, trigger);
                    if (nowSet.Add(c))
                    {
                        now.Add(c);
                    }
                }
            }
            List<Contact> ended = new List<Contact>();
            HashSet<Contact> before = new HashSet<Contact>(s_Contacts);
            foreach (Contact c in s_Contacts)
            {
                if (!nowSet.Contains(c))
                {
                    ended.Add(c);
                }
            }
            List<Contact> current = new List<Contact>();
            List<Contact> started = new List<Contact>();
            foreach (Contact c in now)
            {
                Contact kept;
                if (before.TryGetValue(c, out kept))
                {
                    current.Add(kept);
                }
                else
                {
                    current.Add(c);
                    started.Add(c);
                }
            }
            s_Contacts = current;
            foreach (Contact c in ended)
            {
                c.Send(false);
            }
            foreach (Contact c in started)
            {
                c.Send(true);
            }
        }

        // Enabled colliders on active objects, with their body and world shape.
        private static List<Entry> LiveColliders()
        {
            List<Entry> list = new List<Entry>();
            foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>())
            {
                if (!c.enabled)
                {
                    continue;
                }
                Rigidbody2D body = c.attachedRigidbody;
                bool hasBody = body != null;
                Entry e = new Entry();
                e.collider = c;
                e.body = hasBody ? body : null;
                e.hasBody = hasBody;
                e.dynamic = hasBody && body.bodyType == RigidbodyType2D.Dynamic;
                e.trigger = c.isTrigger;
                e.shape = c.WorldShape();
                list.Add(e);
            }
            return list;
        }

        private sealed class Entry
        {
            public Collider2D collider;
            public Rigidbody2D body;
            public bool hasBody;
            public bool dynamic;
            public bool trigger;
            public Shape2D shape;
        }

        private sealed class Side
        {
            public Collider2D collider;
            public GameObject colliderObject;
            public GameObject bodyObject;

            public Side(Entry e)
            {
                collider = e.collider;
                colliderObject = e.collider.gameObject;
                bodyObject = e.hasBody ? e.body.gameObject : null;
            }
        }

        private sealed class Contact : IEquatable<Contact>
        {
            private readonly Side m_A;
            private readonly Side m_B;
            private readonly bool m_Trigger;

            public Contact(Entry a, Entry b, bool trigger)
            {
                m_A = new Side(a);
                m_B = new Side(b);
                m_Trigger = trigger;
            }

            /// <summary>
            /// Only enter and exit messages are sent; Unity also sends OnCollisionStay2D or
            /// OnTriggerStay2D on each step that a contact lasts.
            /// </summary>
            public void Send(bool enter)
            {
                if (m_Trigger)
                {
                    string name = enter ? "OnTriggerEnter2D" : "OnTriggerExit2D";
                    Deliver(m_A, name, m_B.collider);
                    Deliver(m_B, name, m_A.collider);
                }
                else
                {
                    string name = enter ? "OnCollisionEnter2D" : "OnCollisionExit2D";
                    Deliver(m_A, name, new Collision2D(m_B.bodyObject ?? m_B.colliderObject));
                    Deliver(m_B, name, new Collision2D(m_A.bodyObject ?? m_A.colliderObject));
                }
            }

            private static void Deliver(Side side, string name, object arg)
            {
                DeliverTo(side.colliderObject, name, arg);
                if (side.bodyObject != null && !ReferenceEquals(side.bodyObject, side.colliderObject))
                {
                    DeliverTo(side.bodyObject, name, arg);
                }
            }

            private static void DeliverTo(GameObject target, string name, object arg)
            {
                if (target == null || !target.activeInHierarchy)
                {
                    return;
                }
                try
                {
                    target.SendMessage(name, arg);
                }
                catch (Exception e)
                {
                    // As Unity: an exception in a callback is logged and the step goes on.
                    Debug.LogError(e);
                }
            }

            public bool Equals(Contact other)
            {
                if (other == null || m_Trigger != other.m_Trigger)
                {
                    return false;
                }
                return (ReferenceEquals(m_A.collider, other.m_A.collider) && ReferenceEquals(m_B.collider, other.m_B.collider))
                    || (ReferenceEquals(m_A.collider, other.m_B.collider) && ReferenceEquals(m_B.collider, other.m_A.collider));
            }

            public override bool Equals(object obj)
            {
                return Equals(obj as Contact);
            }

            public override int GetHashCode()
            {
                return RuntimeHelpers.GetHashCode(m_A.collider) ^ RuntimeHelpers.GetHashCode(m_B.collider) ^ (m_Trigger ? 1 : 0);
            }
        }
    }
}
