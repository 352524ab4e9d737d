// Stand-in of Unity's vectors, maths, time and log: only what the scripts use.
// Time runs on the stand-in's clock, which only Engine.Step advances.
using System;

namespace UnityEngine {
    public struct Vector2 {
        public float x, y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 left => new Vector3(-1, 0, 0);

        public Vector3 normalized {
            get {
                float magnitude = (float)Math.Sqrt(x * x + y * y + z * z);
                // Any nonzero vector is scaled to length one here, unlike Unity, which gives the
                // zero vector below a length of about 1e-5.
                return magnitude > 0 ? this * (1 / magnitude) : this;
            }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Quaternion {
    }

    public static class Mathf {
        public const float PI = (float)Math.PI;

        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Cos(float f) => (float)Math.Cos(f);
    }

    public static class Random {
        static System.Random random = new System.Random();

        public static float Range(float minInclusive, float maxInclusive) {
            // Never returns maxInclusive itself, unlike Unity's float Range.
            return minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
        }
    }

    public static class Time {
        public static float deltaTime { get; internal set; }
        public static float time => (float)Engine.clock;
        public static float realtimeSinceStartup => (float)Engine.clock;
    }

    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine(message);
        }
    }
}
