using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace _3DSTG
{
    /// <summary>
    /// Per-instance data read from stream 1 as two float4 texture coordinates: position with scale,
    /// and axis with rotation.
    /// </summary>
    public struct ObjectInstanceVertex
    {
        public Vector3 Position;
        public float Scale;
        public Vector3 RotateAxis;
        public float Rotation;

        /// <summary>
        /// The offsets 0 and 16 must match the field order above; reordering the fields breaks the
        /// shader input.
        /// </summary>
        public static VertexElement[] VertexElements = new VertexElement[]
        {
            new VertexElement(1, 0, VertexElementFormat.Vector4, VertexElementMethod.Default, VertexElementUsage.TextureCoordinate, 1),
            new VertexElement(1, 16, VertexElementFormat.Vector4, VertexElementMethod.Default, VertexElementUsage.TextureCoordinate, 2)
        };

        public static int SizeInBytes
        {
            get
            {
                return Marshal.SizeOf(typeof(ObjectInstanceVertex));
            }
        }
    }
}
