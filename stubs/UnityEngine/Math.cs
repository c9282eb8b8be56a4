// Stand-in for the Unity engine's vectors, rotation, Random and Time (not Unity's code).
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }

        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

        public override string ToString() { return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public static readonly Vector3 back = new Vector3(0, 0, -1);

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public float magnitude { get { return MathF.Sqrt(x * x + y * y + z * z); } }

        /// <summary>
        /// A zero vector gives NaN here, where Unity returns a zero vector.
        /// </summary>
        public Vector3 normalized { get { return this * (1 / magnitude); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public override string ToString() { return ((Vector2)this).ToString(); }
    }

    // A turn of z degrees about the z axis.
    public struct Quaternion
    {
        /// <summary>
        /// Only the z angle is stored here, where Unity's Quaternion keeps four components.
        /// </summary>
        float z;

        internal Quaternion(float z) { this.z = z; }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            float r = q.z * MathF.PI / 180, cos = MathF.Cos(r), sin = MathF.Sin(r);
            return new Vector3(v.x * cos - v.y * sin, v.x * sin + v.y * cos, v.z);
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        // The maximum is excluded.
        public static int Range(int min, int max) { return generator.Next(min, max); }

        public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }

        public static Vector3 insideUnitSphere {
            get {
                Vector3 v;
                do {
                    v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                } while (v.magnitude > 1);
                return v;
            }
        }
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
    }
}
