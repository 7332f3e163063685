// Stand-in for XNA 3.1 (Microsoft.Xna.Framework.Graphics): GraphicsDevice with its presentation parameters, render
// and sampler states, texture slots and vertex streams. Takes the calls and draws nothing; the states keep what is set.
using System;

namespace Microsoft.Xna.Framework.Graphics
{
    public class PresentationParameters
    {
        public int BackBufferWidth { get; set; }
        public int BackBufferHeight { get; set; }
        public SurfaceFormat BackBufferFormat { get; set; } = SurfaceFormat.Color;
        public MultiSampleType MultiSampleType { get; set; }
        public int MultiSampleQuality { get; set; }
    }

    public class GraphicsDevice
    {
        public GraphicsDevice(PresentationParameters presentationParameters)
        {
            PresentationParameters = presentationParameters;
            Viewport = BackBufferViewport();
        }

        public PresentationParameters PresentationParameters { get; private set; }

        public Viewport Viewport { get; set; }

        public RenderState RenderState { get; } = new RenderState();

        public SamplerStateCollection SamplerStates { get; } = new SamplerStateCollection();

        public TextureCollection Textures { get; } = new TextureCollection();

        public VertexStreamCollection Vertices { get; } = new VertexStreamCollection();

        public VertexDeclaration VertexDeclaration { get; set; }

        public IndexBuffer Indices { get; set; }

        public DepthStencilBuffer DepthStencilBuffer { get; set; }

        public void Clear(Color color)
        {
        }

        // As in XNA, setting a target makes the viewport cover it; null returns to the back buffer.
        public void SetRenderTarget(int renderTargetIndex, RenderTarget2D renderTarget)
        {
            if (renderTarget == null)
            {
                Viewport = BackBufferViewport();
            }
            else
            {
                Viewport = new Viewport { Width = renderTarget.Width, Height = renderTarget.Height };
            }
        }

        public void ResolveBackBuffer(ResolveTexture2D resolveTarget)
        {
        }

        /// <summary>
        /// No check in this stub; XNA throws InvalidOperationException when no vertex buffer, index
        /// buffer or vertex declaration is set.
        /// </summary>
        public void DrawIndexedPrimitives(PrimitiveType primitiveType, int baseVertex, int minVertexIndex, int numVertices, int startIndex, int primitiveCount)
        {
        }

        public void DrawUserPrimitives<T>(PrimitiveType primitiveType, T[] vertexData, int vertexOffset, int primitiveCount) where T : struct
        {
        }

        private Viewport BackBufferViewport()
        {
            return new Viewport { Width = PresentationParameters.BackBufferWidth, Height = PresentationParameters.BackBufferHeight };
        }
    }

    // Starts with XNA's defaults: no blending, One/Zero, depth test and write on, counter-clockwise culling.
    public class RenderState
    {
        public bool AlphaBlendEnable { get; set; }
        public BlendFunction AlphaBlendOperation { get; set; } = BlendFunction.Add;
        public bool AlphaTestEnable { get; set; }
        public Color BlendFactor { get; set; } = Color.White;
        public BlendFunction BlendFunction { get; set; } = BlendFunction.Add;
        public CullMode CullMode { get; set; } = CullMode.CullCounterClockwiseFace;
        public bool DepthBufferEnable { get; set; } = true;
        public bool DepthBufferWriteEnable { get; set; } = true;
        public Blend DestinationBlend { get; set; } = Blend.Zero;
        public FillMode FillMode { get; set; } = FillMode.Solid;
        public bool PointSpriteEnable { get; set; }
        public float PointSize { get; set; } = 1f;
        public Blend SourceBlend { get; set; } = Blend.One;
    }

    public class SamplerState
    {
        public float MipMapLevelOfDetailBias { get; set; }
    }

    public class SamplerStateCollection
    {
        private readonly SamplerState[] states = new SamplerState[16];

        public SamplerState this[int index]
        {
            get
            {
                if (states[index] == null)
                {
                    states[index] = new SamplerState();
                }
                return states[index];
            }
        }
    }

    public class TextureCollection
    {
        private readonly Texture[] textures = new Texture[16];

        public Texture this[int index]
        {
            get { return textures[index]; }
            set { textures[index] = value; }
        }
    }

    public class VertexStream
    {
        public void SetSource(VertexBuffer vb, int offsetInBytes, int vertexStride)
        {
        }
    }

    public class VertexStreamCollection
    {
        private readonly VertexStream[] streams = new VertexStream[16];

        public VertexStream this[int index]
        {
            get
            {
                if (streams[index] == null)
                {
                    streams[index] = new VertexStream();
                }
                return streams[index];
            }
        }
    }
}
