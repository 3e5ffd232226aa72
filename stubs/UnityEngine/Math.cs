// Stand-in for Unity's math types (Vector3, Quaternion, Color, Mathf, Random, Ray, RaycastHit);
// not the real engine.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0f, 0f, 0f); }
        }

        internal float magnitude
        {
            get { return MathF.Sqrt(x * x + y * y + z * z); }
        }

        internal static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

        public override string ToString()
        {
            return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        internal static Quaternion identity
        {
            get { return new Quaternion(0f, 0f, 0f, 1f); }
        }

        /// <summary>Unity's order: the turn about z first, then x, then y.</summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            float r = MathF.PI / 360f;
            Quaternion qx = new Quaternion(MathF.Sin(x * r), 0f, 0f, MathF.Cos(x * r));
            Quaternion qy = new Quaternion(0f, MathF.Sin(y * r), 0f, MathF.Cos(y * r));
            Quaternion qz = new Quaternion(0f, 0f, MathF.Sin(z * r), MathF.Cos(z * r));
            return qy * qx * qz;
        }

        public static Quaternion Euler(Vector3 euler)
        {
            return Euler(euler.x, euler.y, euler.z);
        }

        public Vector3 eulerAngles
        {
            get
            {
                float d = 180f / MathF.PI;
                float sx = Math.Clamp(2f * (w * x - y * z), -1f, 1f);
                float ex = MathF.Asin(sx) * d;
                float ey = MathF.Atan2(2f * (x * z + w * y), 1f - 2f * (x * x + y * y)) * d;
                float ez = MathF.Atan2(2f * (x * y + w * z), 1f - 2f * (x * x + z * z)) * d;
                return new Vector3(Wrap(ex), Wrap(ey), Wrap(ez));
            }
        }

        static float Wrap(float angle)
        {
            angle %= 360f;
            return angle < 0f ? angle + 360f : angle;
        }

        internal Quaternion inverse
        {
            get { return new Quaternion(-x, -y, -z, w); }
        }

        /// <summary>The shorter way from a to b, normalised.</summary>
        internal static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            // t is not clamped here, so values outside 0 to 1 extrapolate, unlike Unity's
            // Quaternion.Lerp, which clamps t to that range (only LerpUnclamped does not).
            float s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0f ? -1f : 1f;
            Quaternion q = new Quaternion(a.x + (s * b.x - a.x) * t, a.y + (s * b.y - a.y) * t, a.z + (s * b.z - a.z) * t, a.w + (s * b.w - a.w) * t);
            float n = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Vector3.Cross(u, v) * 2f;
            return v + t * q.w + Vector3.Cross(u, t);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf
    {
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static float Clamp(float value, float min, float max)
        {
            // Math.Clamp throws ArgumentException when min is greater than max, unlike Unity's
            // Mathf.Clamp, which throws nothing for such bounds.
            return Math.Clamp(value, min, max);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>The high bound is excluded.</summary>
        public static int Range(int min, int max)
        {
            return max > min ? random.Next(min, max) : min;
        }

        public static float Range(float min, float max)
        {
            // NextDouble stays below 1, so max itself is never returned, unlike Unity's float
            // Range, whose bounds are both inclusive.
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Transform transform;
    }
}
