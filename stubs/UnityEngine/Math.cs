// Stand-in for the Unity engine's value types and math helpers, with Unity's rules where the scripts
// depend on them (Random.Range's bounds, Euler angles kept as given).
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 left { get { return new Vector3(-1, 0, 0); } }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z) { return Euler(new Vector3(x, y, z)); }
        /// <summary>
        /// Only the angles are kept, exactly as given, so Euler(-90, 0, 0) reads back as (-90, 0,
        /// 0). Unity builds a rotation and reads its angles back in 0 to 360, here (270, 0, 0).
        /// </summary>
        public static Quaternion Euler(Vector3 euler) { return new Quaternion { eulerAngles = euler }; }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color blue { get { return new Color(0, 0, 1, 1); } }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public bool Contains(Vector3 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
        public static float Abs(float f) { return Math.Abs(f); }
    }

    public static class Random
    {
        static System.Random source = new System.Random();

        // The host seeds it for a repeatable run.
        public static void InitState(int seed) { source = new System.Random(seed); }

        // The int form leaves out max; the float form takes it in.
        public static int Range(int min, int max) { return min < max ? source.Next(min, max) : min; }
        public static float Range(float min, float max) { return min + (max - min) * source.Next(0, 16777217) / 16777216f; }
    }
}
