// Stand-in of the Unity engine, not the engine: vector and rotation math as the game uses it, done
// with System.Numerics.
using System;
using Numerics = System.Numerics;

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

        public static Vector3 zero => new Vector3(0, 0, 0);

        internal Numerics.Vector3 Value => new Numerics.Vector3(x, y, z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * Mathf.Clamp01(t);
        }

        internal static Vector3 From(Numerics.Vector3 v) => new Vector3(v.X, v.Y, v.Z);

        public override string ToString() => FormattableString.Invariant($"({x:0.00}, {y:0.00}, {z:0.00})");
    }

    public struct Quaternion
    {
        private const float Radians = MathF.PI / 180;

        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        private Numerics.Quaternion Value => new Numerics.Quaternion(x, y, z, w);

        private static Quaternion From(Numerics.Quaternion q) => new Quaternion(q.X, q.Y, q.Z, q.W);

        /// <summary>
        /// Degrees, applied about Z, then X, then Y.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            return From(Numerics.Quaternion.CreateFromYawPitchRoll(y * Radians, x * Radians, z * Radians));
        }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
        {
            return From(Numerics.Quaternion.Lerp(a.Value, b.Value, Mathf.Clamp01(t)));
        }

        public static Quaternion Inverse(Quaternion rotation) => From(Numerics.Quaternion.Inverse(rotation.Value));

        /// <summary>
        /// The rotation that turns +Z toward forward, keeping +Y as near to up as it can.
        /// </summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            // A zero forward gives NaN components in this stub, while Unity returns identity.
            Numerics.Vector3 f = Numerics.Vector3.Normalize(forward.Value);
            Numerics.Vector3 r = Numerics.Vector3.Cross(Numerics.Vector3.UnitY, f);
            r = r.LengthSquared() < 1e-12f ? Numerics.Vector3.UnitX : Numerics.Vector3.Normalize(r);
            Numerics.Vector3 u = Numerics.Vector3.Cross(f, r);
            return From(Numerics.Quaternion.CreateFromRotationMatrix(new Numerics.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => From(a.Value * b.Value);

        public static Vector3 operator *(Quaternion rotation, Vector3 point) => Vector3.From(Numerics.Vector3.Transform(point.Value, rotation.Value));
    }

    public static class Mathf
    {
        public static float Round(float f) => MathF.Round(f);

        public static int RoundToInt(float f) => (int)MathF.Round(f);

        public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
    }

    public static class Random
    {
        private static readonly System.Random _random = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => _random.Next(minInclusive, maxExclusive);
    }
}
