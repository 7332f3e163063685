/*
 * Pairs a vertex struct of position, normal, colour and one float coordinate with a VertexElement
 * table that describes the same layout on stream 0.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

internal struct PositionNormalColorVertex
{
    public Vector3 Position;

    public Vector3 Normal;

    public Color Color;

    public float TextureCoordinate;

    /// <summary>
    /// Offsets follow the field order: two 12-byte Vector3 values at 0 and 12, the 4-byte packed
    /// Color at 24 and the float at 28, for a 32-byte vertex, so reordering or resizing fields
    /// means updating these offsets.
    /// </summary>
    public static readonly VertexElement[] VertexElements = new VertexElement[]
    {
    new VertexElement(0, 0, VertexElementFormat.Vector3, VertexElementMethod.Default, VertexElementUsage.Position, 0),
    new VertexElement(0, 12, VertexElementFormat.Vector3, VertexElementMethod.Default, VertexElementUsage.Normal, 0),
    new VertexElement(0, 24, VertexElementFormat.Color, VertexElementMethod.Default, VertexElementUsage.Color, 0),
    new VertexElement(0, 28, VertexElementFormat.Single, VertexElementMethod.Default, VertexElementUsage.TextureCoordinate, 0)
    };
}
