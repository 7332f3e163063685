// Stand-in for XNA 3.1 (Microsoft.Xna.Framework.Graphics): the enums the game names (blend, cull, fill, formats,
// buffer and sprite options). Takes the calls and draws nothing.
namespace Microsoft.Xna.Framework.Graphics
{
    public enum Blend
    {
        Zero,
        One,
        SourceColor,
        InverseSourceColor,
        SourceAlpha,
        InverseSourceAlpha,
        DestinationAlpha,
        InverseDestinationAlpha,
        DestinationColor,
        InverseDestinationColor,
        SourceAlphaSaturation,
        BothSourceAlpha,
        BothInverseSourceAlpha,
        BlendFactor,
        InverseBlendFactor,
    }

    public enum BlendFunction
    {
        Add,
        Subtract,
        ReverseSubtract,
        Min,
        Max,
    }

    public enum CullMode
    {
        None,
        CullClockwiseFace,
        CullCounterClockwiseFace,
    }

    public enum FillMode
    {
        Solid,
        WireFrame,
    }

    public enum PrimitiveType
    {
        PointList,
        LineList,
        TriangleList,
    }

    public enum SurfaceFormat
    {
        Color,
    }

    public enum DepthFormat
    {
        Depth24,
    }

    public enum MultiSampleType
    {
        None,
        TwoSamples,
        FourSamples,
    }

    public enum ShaderProfile
    {
        PS_3_0,
        VS_3_0,
    }

    public enum DeviceType
    {
        Hardware,
    }

    public enum ImageFileFormat
    {
        Bmp,
    }

    public enum BufferUsage
    {
        None,
        WriteOnly,
    }

    public enum SetDataOptions
    {
        NoOverwrite,
        Discard,
    }

    public enum SpriteBlendMode
    {
        None,
        AlphaBlend,
        Additive,
    }

    public enum SpriteSortMode
    {
        Deferred,
        Immediate,
    }

    public enum SaveStateMode
    {
        None,
    }

    public enum SpriteEffects
    {
        None,
    }

    public enum VertexElementFormat
    {
        Single,
        Vector2,
        Vector3,
        Vector4,
        Color,
    }

    public enum VertexElementMethod
    {
        Default,
    }

    public enum VertexElementUsage
    {
        Position,
        Normal,
        Color,
        TextureCoordinate,
    }
}
