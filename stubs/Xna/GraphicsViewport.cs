// Stand-in for XNA 3.1 (Microsoft.Xna.Framework.Graphics): Viewport, with Project doing the real maths. Takes the calls
// and draws nothing.
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    [Serializable]
    public struct Viewport
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }

        // On Windows the title-safe area is the whole viewport.
        public Rectangle TitleSafeArea
        {
            get { return new Rectangle(X, Y, Width, Height); }
        }

        // Object space to screen space: through world * view * projection, divide by w, then map x and y from
        // [-1, 1] to the viewport's pixels (y downwards); z stays the depth in [0, 1].
        public Vector3 Project(Vector3 source, Matrix projection, Matrix view, Matrix world)
        {
            Matrix m = world * view * projection;
            float x = source.X * m.M11 + source.Y * m.M21 + source.Z * m.M31 + m.M41;
            float y = source.X * m.M12 + source.Y * m.M22 + source.Z * m.M32 + m.M42;
            float z = source.X * m.M13 + source.Y * m.M23 + source.Z * m.M33 + m.M43;
            float w = source.X * m.M14 + source.Y * m.M24 + source.Z * m.M34 + m.M44;
            if (Math.Abs(w - 1f) > float.Epsilon)
            {
                x /= w;
                y /= w;
                z /= w;
            }
            return new Vector3(
                (x + 1f) * 0.5f * Width + X,
                (-y + 1f) * 0.5f * Height + Y,
                z);
        }
    }
}
