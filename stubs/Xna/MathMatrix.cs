// Stand-in for XNA 3.1 (Microsoft.Xna.Framework): Matrix, Quaternion, Plane. Written from the game's callers; does the real arithmetic.
using N = System.Numerics;

namespace Microsoft.Xna.Framework
{
    // Row vectors, right-handed, as in XNA; System.Numerics keeps the same conventions and field layout.
    public struct Matrix
    {
        public float M11, M12, M13, M14;
        public float M21, M22, M23, M24;
        public float M31, M32, M33, M34;
        public float M41, M42, M43, M44;

        /// <summary>
        /// XNA's sixteen-float constructor is public; here it is private, so callers build matrices
        /// only through the static factories.
        /// </summary>
        private Matrix(float m11, float m12, float m13, float m14,
                      float m21, float m22, float m23, float m24,
                      float m31, float m32, float m33, float m34,
                      float m41, float m42, float m43, float m44)
        {
            M11 = m11; M12 = m12; M13 = m13; M14 = m14;
            M21 = m21; M22 = m22; M23 = m23; M24 = m24;
            M31 = m31; M32 = m32; M33 = m33; M34 = m34;
            M41 = m41; M42 = m42; M43 = m43; M44 = m44;
        }

        internal Matrix(N.Matrix4x4 m)
            : this(m.M11, m.M12, m.M13, m.M14, m.M21, m.M22, m.M23, m.M24,
                   m.M31, m.M32, m.M33, m.M34, m.M41, m.M42, m.M43, m.M44) { }

        internal N.Matrix4x4 ToNumerics()
        {
            return new N.Matrix4x4(M11, M12, M13, M14, M21, M22, M23, M24,
                                   M31, M32, M33, M34, M41, M42, M43, M44);
        }

        public static Matrix Identity { get { return new Matrix(N.Matrix4x4.Identity); } }

        /// <summary>
        /// Read-only in this stub, while XNA's Matrix.Translation can also be set.
        /// </summary>
        public Vector3 Translation
        {
            get { return new Vector3(M41, M42, M43); }
        }

        public static Matrix CreateTranslation(Vector3 position)
        {
            return new Matrix(N.Matrix4x4.CreateTranslation(position.ToNumerics()));
        }

        public static Matrix CreateTranslation(float xPosition, float yPosition, float zPosition)
        {
            return new Matrix(N.Matrix4x4.CreateTranslation(xPosition, yPosition, zPosition));
        }

        public static Matrix CreateScale(float scale)
        {
            return new Matrix(N.Matrix4x4.CreateScale(scale));
        }

        public static Matrix CreateScale(float xScale, float yScale, float zScale)
        {
            return new Matrix(N.Matrix4x4.CreateScale(xScale, yScale, zScale));
        }

        public static Matrix CreateRotationX(float radians)
        {
            return new Matrix(N.Matrix4x4.CreateRotationX(radians));
        }

        public static Matrix CreateRotationY(float radians)
        {
            return new Matrix(N.Matrix4x4.CreateRotationY(radians));
        }

        public static Matrix CreateRotationZ(float radians)
        {
            return new Matrix(N.Matrix4x4.CreateRotationZ(radians));
        }

        public static Matrix CreateFromAxisAngle(Vector3 axis, float angle)
        {
            return new Matrix(N.Matrix4x4.CreateFromAxisAngle(axis.ToNumerics(), angle));
        }

        public static Matrix CreateFromYawPitchRoll(float yaw, float pitch, float roll)
        {
            return new Matrix(N.Matrix4x4.CreateFromYawPitchRoll(yaw, pitch, roll));
        }

        public static Matrix CreateLookAt(Vector3 cameraPosition, Vector3 cameraTarget, Vector3 cameraUpVector)
        {
            return new Matrix(N.Matrix4x4.CreateLookAt(cameraPosition.ToNumerics(), cameraTarget.ToNumerics(), cameraUpVector.ToNumerics()));
        }

        public static Matrix CreatePerspectiveFieldOfView(float fieldOfView, float aspectRatio, float nearPlaneDistance, float farPlaneDistance)
        {
            return new Matrix(N.Matrix4x4.CreatePerspectiveFieldOfView(fieldOfView, aspectRatio, nearPlaneDistance, farPlaneDistance));
        }

        public static Matrix CreateReflection(Plane value)
        {
            return new Matrix(N.Matrix4x4.CreateReflection(value.ToNumerics()));
        }

        public static Matrix operator *(Matrix matrix1, Matrix matrix2)
        {
            return new Matrix(matrix1.ToNumerics() * matrix2.ToNumerics());
        }
    }

    public struct Quaternion
    {
        public float X;
        public float Y;
        public float Z;
        public float W;

        private Quaternion(float x, float y, float z, float w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }

        internal Quaternion(N.Quaternion q) : this(q.X, q.Y, q.Z, q.W) { }
        internal N.Quaternion ToNumerics() { return new N.Quaternion(X, Y, Z, W); }

        public static Quaternion Identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        public static Quaternion CreateFromAxisAngle(Vector3 axis, float angle)
        {
            return new Quaternion(N.Quaternion.CreateFromAxisAngle(axis.ToNumerics(), angle));
        }
    }

    public struct Plane
    {
        public Vector3 Normal;
        public float D;

        internal N.Plane ToNumerics() { return new N.Plane(Normal.ToNumerics(), D); }
    }
}
