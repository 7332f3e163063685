// Stand-in for XNA 3.1 (Microsoft.Xna.Framework): Vector2, Vector3, Vector4. Written from the game's callers; does the real arithmetic.
using System;
using N = System.Numerics;

namespace Microsoft.Xna.Framework
{
    public struct Vector2 : IEquatable<Vector2>
    {
        public float X;
        public float Y;

        public Vector2(float x, float y)
        {
            X = x;
            Y = y;
        }

        public Vector2(float value)
        {
            X = value;
            Y = value;
        }

        internal Vector2(N.Vector2 v) : this(v.X, v.Y) { }
        internal N.Vector2 ToNumerics() { return new N.Vector2(X, Y); }

        public static Vector2 Zero { get { return new Vector2(); } }

        public static float Dot(Vector2 value1, Vector2 value2)
        {
            return N.Vector2.Dot(value1.ToNumerics(), value2.ToNumerics());
        }

        public static Vector2 Clamp(Vector2 value1, Vector2 min, Vector2 max)
        {
            return new Vector2(N.Vector2.Clamp(value1.ToNumerics(), min.ToNumerics(), max.ToNumerics()));
        }

        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.X + b.X, a.Y + b.Y); }
        public static Vector2 operator -(Vector2 a) { return new Vector2(-a.X, -a.Y); }
        public static Vector2 operator *(Vector2 a, float s) { return new Vector2(a.X * s, a.Y * s); }
        public static bool operator ==(Vector2 a, Vector2 b) { return a.X == b.X && a.Y == b.Y; }
        public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }

        public bool Equals(Vector2 other) { return this == other; }
        public override bool Equals(object obj) { return obj is Vector2 && this == (Vector2)obj; }
        public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() * 397); }
    }

    /// <summary>
    /// There is no == operator or Equals override here, unlike XNA's Vector3, so comparisons fall
    /// back to ValueType.Equals field by field.
    /// </summary>
    public struct Vector3
    {
        public float X;
        public float Y;
        public float Z;

        public Vector3(float x, float y, float z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        internal Vector3(N.Vector3 v) : this(v.X, v.Y, v.Z) { }
        internal N.Vector3 ToNumerics() { return new N.Vector3(X, Y, Z); }

        public static Vector3 Zero { get { return new Vector3(); } }
        public static Vector3 UnitX { get { return new Vector3(1f, 0f, 0f); } }
        public static Vector3 UnitY { get { return new Vector3(0f, 1f, 0f); } }
        public static Vector3 UnitZ { get { return new Vector3(0f, 0f, 1f); } }
        public static Vector3 Up { get { return new Vector3(0f, 1f, 0f); } }
        public static Vector3 Down { get { return new Vector3(0f, -1f, 0f); } }

        public static Vector3 Normalize(Vector3 value)
        {
            return new Vector3(N.Vector3.Normalize(value.ToNumerics()));
        }

        public static float Distance(Vector3 value1, Vector3 value2)
        {
            return N.Vector3.Distance(value1.ToNumerics(), value2.ToNumerics());
        }

        public static Vector3 Lerp(Vector3 value1, Vector3 value2, float amount)
        {
            return new Vector3(N.Vector3.Lerp(value1.ToNumerics(), value2.ToNumerics(), amount));
        }

        public static Vector3 Transform(Vector3 position, Matrix matrix)
        {
            return new Vector3(N.Vector3.Transform(position.ToNumerics(), matrix.ToNumerics()));
        }

        public static Vector3 Transform(Vector3 value, Quaternion rotation)
        {
            return new Vector3(N.Vector3.Transform(value.ToNumerics(), rotation.ToNumerics()));
        }

        public static Vector3 TransformNormal(Vector3 normal, Matrix matrix)
        {
            return new Vector3(N.Vector3.TransformNormal(normal.ToNumerics(), matrix.ToNumerics()));
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.X, -a.Y, -a.Z); }
        public static Vector3 operator *(Vector3 a, float s) { return new Vector3(a.X * s, a.Y * s, a.Z * s); }
        public static Vector3 operator /(Vector3 a, float s) { return new Vector3(a.X / s, a.Y / s, a.Z / s); }
    }

    /// <summary>
    /// Only the four-float constructor and Lerp exist, while XNA's Vector4 also has Zero, operators
    /// and more.
    /// </summary>
    public struct Vector4
    {
        public float X;
        public float Y;
        public float Z;
        public float W;

        public Vector4(float x, float y, float z, float w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        internal Vector4(N.Vector4 v) : this(v.X, v.Y, v.Z, v.W) { }
        internal N.Vector4 ToNumerics() { return new N.Vector4(X, Y, Z, W); }

        public static Vector4 Lerp(Vector4 value1, Vector4 value2, float amount)
        {
            return new Vector4(N.Vector4.Lerp(value1.ToNumerics(), value2.ToNumerics(), amount));
        }
    }
}
