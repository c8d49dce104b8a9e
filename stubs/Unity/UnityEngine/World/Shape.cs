// Part of the UnityEngine physics stand-in: the world-space shape of a collider (a capsule, a
// sphere being a capsule of zero length, or an oriented box) with ray and overlap tests.
using System;

namespace UnityEngine
{
    internal struct Shape
    {
        public bool box;
        public Vector3 a, b;        // capsule segment
        public float r;             // capsule radius
        public Vector3 center;      // box centre
        public Quaternion rot;      // box orientation
        public Vector3 half;        // box half extents

        public static Shape Capsule(Vector3 a, Vector3 b, float r) { return new Shape { a = a, b = b, r = r }; }

        public static Shape Box(Vector3 center, Quaternion rot, Vector3 half)
        {
            return new Shape { box = true, center = center, rot = rot, half = half };
        }

        public Shape Moved(Vector3 d)
        {
            Shape s = this;
            s.a += d; s.b += d; s.center += d;
            return s;
        }

        /// <summary>The smallest thickness: a move shorter than half of it cannot skip over anything.</summary>
        public float thickness { get { return box ? 2f * Math.Min(half.x, Math.Min(half.y, half.z)) : 2f * r; } }

        public bool isSphere { get { return !box && a == b; } }

        // ---- distances ----

        static float PointSegment(Vector3 p, Vector3 a, Vector3 b)
        {
            Vector3 ab = b - a;
            float len2 = ab.sqrMagnitude;
            float t = len2 < 1e-12f ? 0f : Mathf.Clamp01(Vector3.Dot(p - a, ab) / len2);
            return (p - (a + ab * t)).magnitude;
        }

        float PointBox(Vector3 p)
        {
            Vector3 l = Quaternion.Inverse(rot) * (p - center);
            Vector3 q = new Vector3(Math.Max(Math.Abs(l.x) - half.x, 0f), Math.Max(Math.Abs(l.y) - half.y, 0f), Math.Max(Math.Abs(l.z) - half.z, 0f));
            return q.magnitude;
        }

        /// <summary>Distance from the shape's core (segment or box) to p.</summary>
        float CoreDistance(Vector3 p) { return box ? PointBox(p) : PointSegment(p, a, b); }

        /// <summary>Smallest distance from the segment p..q to a convex set given by its distance function.</summary>
        static float SegmentDistance(Vector3 p, Vector3 q, Func<Vector3, float> dist)
        {
            if ((q - p).sqrMagnitude < 1e-12f) return dist(p);
            float lo = 0f, hi = 1f;
            for (int i = 0; i < 48; i++)
            {
                float m1 = lo + (hi - lo) / 3f, m2 = hi - (hi - lo) / 3f;
                if (dist(Vector3.LerpUnclamped(p, q, m1)) <= dist(Vector3.LerpUnclamped(p, q, m2))) hi = m2; else lo = m1;
            }
            return Math.Min(dist(Vector3.LerpUnclamped(p, q, (lo + hi) / 2f)), Math.Min(dist(p), dist(q)));
        }

        // ---- overlap ----

        public static bool Overlap(Shape s, Shape u)
        {
            const float slack = 1e-4f;
            if (!s.box) { Shape o = u; return SegmentDistance(s.a, s.b, o.CoreDistance) <= s.r + (o.box ? 0f : o.r) + slack; }
            if (!u.box) return Overlap(u, s);
            return BoxesOverlap(s, u, slack);
        }

        /// <summary>Separating axis test of two oriented boxes.</summary>
        static bool BoxesOverlap(Shape s, Shape u, float slack)
        {
            Vector3[] ax = { s.rot * Vector3.right, s.rot * Vector3.up, s.rot * Vector3.forward };
            Vector3[] bx = { u.rot * Vector3.right, u.rot * Vector3.up, u.rot * Vector3.forward };
            Vector3 d = u.center - s.center;
            for (int i = 0; i < 15; i++)
            {
                Vector3 axis = i < 3 ? ax[i] : i < 6 ? bx[i - 3] : Vector3.Cross(ax[(i - 6) / 3], bx[(i - 6) % 3]);
                if (axis.sqrMagnitude < 1e-8f) continue;
                axis = axis.normalized;
                float ra = 0f, rb = 0f;
                for (int k = 0; k < 3; k++)
                {
                    ra += Math.Abs(s.half[k] * Vector3.Dot(ax[k], axis));
                    rb += Math.Abs(u.half[k] * Vector3.Dot(bx[k], axis));
                }
                if (Math.Abs(Vector3.Dot(d, axis)) > ra + rb + slack) return false;
            }
            return true;
        }

        /// <summary>Whether this shape, moved by d to where it is now, met u anywhere along the way.</summary>
        public bool SweptOverlap(Vector3 d, Shape u)
        {
            if (d.sqrMagnitude < 1e-12f) return Overlap(this, u);
            if (isSphere) return Overlap(Capsule(a - d, a, r), u);
            // The path is sampled in steps of at most half the thickness, with at most 100
            // samples, so a collider passed on the way is still met; Unity's default discrete
            // detection tests only where bodies end up.
            float step = Math.Max(thickness * 0.5f, 1e-3f);
            int n = Math.Min(100, Math.Max(1, (int)Math.Ceiling(d.magnitude / step)));
            for (int k = 1; k <= n; k++)
            {
                if (Overlap(Moved(-d * (1f - k / (float)n)), u)) return true;
            }
            return false;
        }

        // ---- raycast ----

        /// <summary>First entry of the ray (unit dir) into the shape; a ray starting inside does not hit.</summary>
        public bool Raycast(Vector3 o, Vector3 dir, out float t)
        {
            t = 0f;
            if (box) return RayBox(o, dir, ref t);
            if (PointSegment(o, a, b) <= r + 1e-5f) return false;
            t = float.PositiveInfinity;
            RaySphere(o, dir, a, ref t);
            RaySphere(o, dir, b, ref t);
            RayCylinder(o, dir, ref t);
            return !float.IsPositiveInfinity(t);
        }

        void RaySphere(Vector3 o, Vector3 v, Vector3 c, ref float best)
        {
            Vector3 m = o - c;
            float bq = Vector3.Dot(m, v), cq = m.sqrMagnitude - r * r;
            float disc = bq * bq - cq;
            if (disc < 0f) return;
            float t = -bq - (float)Math.Sqrt(disc);
            if (t < 0f || t >= best) return;
            best = t;
        }

        void RayCylinder(Vector3 o, Vector3 v, ref float best)
        {
            Vector3 axis = b - a;
            float len = axis.magnitude;
            if (len < 1e-6f) return;
            axis /= len;
            Vector3 m = o - a;
            Vector3 vp = v - axis * Vector3.Dot(v, axis), mp = m - axis * Vector3.Dot(m, axis);
            float A = vp.sqrMagnitude, B = 2f * Vector3.Dot(mp, vp), C = mp.sqrMagnitude - r * r;
            if (A < 1e-12f) return;
            float disc = B * B - 4f * A * C;
            if (disc < 0f) return;
            float t = (-B - (float)Math.Sqrt(disc)) / (2f * A);
            float along = Vector3.Dot(m + v * t, axis);
            if (t < 0f || t >= best || along < 0f || along > len) return;
            best = t;
        }

        bool RayBox(Vector3 o, Vector3 v, ref float t)
        {
            Quaternion inv = Quaternion.Inverse(rot);
            Vector3 lo = inv * (o - center), lv = inv * v;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            int axis = -1;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(lv[i]) < 1e-9f)
                {
                    if (Math.Abs(lo[i]) > half[i]) return false;
                    continue;
                }
                float t1 = (-half[i] - lo[i]) / lv[i], t2 = (half[i] - lo[i]) / lv[i];
                if (t1 > t2) { float x = t1; t1 = t2; t2 = x; }
                if (t1 > tmin) { tmin = t1; axis = i; }
                tmax = Math.Min(tmax, t2);
            }
            if (axis < 0 || tmax < tmin || tmin < 0f) return false;
            t = tmin;
            return true;
        }
    }
}
