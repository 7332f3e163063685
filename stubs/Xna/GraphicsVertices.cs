// Stand-in for XNA 3.1 (Microsoft.Xna.Framework.Graphics): vertex and index buffers, vertex declarations and elements,
// VertexPositionColor. Takes the calls and draws nothing; buffers keep their size but store no data.
using System;
using System.Runtime.InteropServices;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// Vertex buffer stubs take no comment; see the VertexElement note.
    /// </summary>
    public class VertexBuffer
    {
        public VertexBuffer(GraphicsDevice graphicsDevice, int sizeInBytes, BufferUsage usage)
        {
            SizeInBytes = sizeInBytes;
        }

        public int SizeInBytes { get; private set; }

        public void SetData<T>(T[] data) where T : struct
        {
        }
    }

    public class DynamicVertexBuffer : VertexBuffer
    {
        public DynamicVertexBuffer(GraphicsDevice graphicsDevice, int sizeInBytes, BufferUsage usage)
            : base(graphicsDevice, sizeInBytes, usage)
        {
        }

        public DynamicVertexBuffer(GraphicsDevice graphicsDevice, Type vertexType, int elementCount, BufferUsage usage)
            : base(graphicsDevice, Marshal.SizeOf(vertexType) * elementCount, usage)
        {
        }

        public void SetData<T>(int offsetInBytes, T[] data, int startIndex, int elementCount, int vertexStride, SetDataOptions options) where T : struct
        {
        }
    }

    public class IndexBuffer
    {
    }

    public class VertexDeclaration
    {
        public VertexDeclaration(GraphicsDevice graphicsDevice, VertexElement[] elements)
        {
        }
    }

    [Serializable]
    public struct VertexElement
    {
        /// <summary>
        /// The arguments are dropped, so every element is all zeros, while the XNA struct keeps
        /// stream, offset, format, method, usage and usage index.
        /// </summary>
        public VertexElement(short stream, short offset, VertexElementFormat elementFormat, VertexElementMethod elementMethod, VertexElementUsage elementUsage, byte usageIndex)
        {
        }
    }

    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct VertexPositionColor
    {
        public Vector3 Position;
        public Color Color;

        public VertexPositionColor(Vector3 position, Color color)
        {
            Position = position;
            Color = color;
        }

        public static readonly VertexElement[] VertexElements = new VertexElement[]
        {
            new VertexElement(0, 0, VertexElementFormat.Vector3, VertexElementMethod.Default, VertexElementUsage.Position, 0),
            new VertexElement(0, 12, VertexElementFormat.Color, VertexElementMethod.Default, VertexElementUsage.Color, 0),
        };

        public const int SizeInBytes = 16;
    }
}
