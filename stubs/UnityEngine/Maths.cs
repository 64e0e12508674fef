// Stands in for the Unity engine's maths, time, randomness and log; Unity itself is not rebuilt.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 down => new Vector2(0, -1);
        public static Vector2 left => new Vector2(-1, 0);
        public static Vector2 right => new Vector2(1, 0);

        public static Vector2 operator *(Vector2 v, float d) => new Vector2(v.x * d, v.y * d);

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);

        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            var from = new N.Vector2(current.x, current.y);
            var gap = new N.Vector2(target.x, target.y) - from;
            float distance = gap.Length();
            N.Vector2 step = distance <= maxDistanceDelta ? gap : gap / distance * maxDistanceDelta;
            return new Vector2(from.X + step.X, from.Y + step.Y);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z)
        {
        }

        internal N.Vector3 Numerics => new N.Vector3(x, y, z);

        public static Vector3 forward => new Vector3(0, 0, 1);

        public float magnitude => Numerics.Length();

        public Vector3 normalized => magnitude > 1e-5f ? new Vector3(N.Vector3.Normalize(Numerics)) : default;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.Numerics + b.Numerics);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.Numerics - b.Numerics);

        public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.Numerics * d);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(N.Vector3.Lerp(a.Numerics, b.Numerics, Math.Clamp(t, 0, 1)));
    }

    public struct Quaternion
    {
        N.Quaternion value;

        Quaternion(N.Quaternion value)
        {
            this.value = value;
        }

        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

        public static Quaternion AngleAxis(float angle, Vector3 axis) =>
            new Quaternion(N.Quaternion.CreateFromAxisAngle(N.Vector3.Normalize(axis.Numerics), angle * Mathf.Deg2Rad));

        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            N.Vector3 z = N.Vector3.Normalize(forward.Numerics), x = N.Vector3.Cross(upwards.Numerics, z);
            if (x.Length() < 1e-5f)
            {
                return identity;
            }
            x = N.Vector3.Normalize(x);
            N.Vector3 y = N.Vector3.Cross(z, x);
            var axes = new N.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1);
            return new Quaternion(N.Quaternion.CreateFromRotationMatrix(axes));
        }

        public static Quaternion Inverse(Quaternion q) => new Quaternion(N.Quaternion.Inverse(q.value));

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.value * b.value);

        public static Vector3 operator *(Quaternion q, Vector3 v) => new Vector3(N.Vector3.Transform(v.Numerics, q.value));
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;

        public static int RoundToInt(float f) => (int)Math.Round(f);

        public static float Atan2(float y, float x) => MathF.Atan2(y, x);
    }

    public static class Random
    {
        /// <summary>
        /// The seed is fixed at 1, so every run draws the same sequence, whereas Unity picks a seed
        /// at startup. The value here also never reaches 1, while Unity's range includes it.
        /// </summary>
        static readonly System.Random generator = new System.Random(1);

        public static float value => (float)generator.NextDouble();
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 seconds, so 50 frames make one second of Time.time, whereas Unity measures
        /// each frame's real duration.
        /// </summary>
        public static float deltaTime => 0.02f;

        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
