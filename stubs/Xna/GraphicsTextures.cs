// Stand-in for XNA 3.1 (Microsoft.Xna.Framework.Graphics): textures, render targets, resolve targets and depth buffers.
// Takes the calls and draws nothing. Texture.Save writes no file. SetData keeps a copy of the pixels it is given.
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    public abstract class GraphicsResource : IDisposable
    {
        public void Dispose()
        {
        }
    }

    public abstract class Texture : GraphicsResource
    {
        // Writes nothing: the stand-in has no pixels to save.
        public void Save(string filename, ImageFileFormat format)
        {
        }
    }

    public class Texture2D : Texture
    {
        private Array pixels;

        public Texture2D(GraphicsDevice graphicsDevice, int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; private set; }
        public int Height { get; private set; }

        public void SetData<T>(T[] data) where T : struct
        {
            pixels = (T[])data.Clone();
        }
    }

    public class ResolveTexture2D : Texture2D
    {
        public ResolveTexture2D(GraphicsDevice graphicsDevice, int width, int height, int numberLevels, SurfaceFormat format)
            : base(graphicsDevice, width, height)
        {
        }
    }

    public abstract class RenderTarget : GraphicsResource
    {
        protected RenderTarget(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; private set; }
        public int Height { get; private set; }
    }

    public class RenderTarget2D : RenderTarget
    {
        private readonly GraphicsDevice device;
        private Texture2D texture;

        public RenderTarget2D(GraphicsDevice graphicsDevice, int width, int height, int numberLevels, SurfaceFormat format, MultiSampleType multiSampleType, int multiSampleQuality)
            : base(width, height)
        {
            device = graphicsDevice;
        }

        // The same blank texture of the target's size on every call.
        public Texture2D GetTexture()
        {
            if (texture == null)
            {
                texture = new Texture2D(device, Width, Height);
            }
            return texture;
        }
    }

    public class DepthStencilBuffer
    {
        public DepthStencilBuffer(GraphicsDevice graphicsDevice, int width, int height, DepthFormat format, MultiSampleType multiSampleType, int multiSampleQuality)
        {
        }
    }
}
