/*
 * A plain record of five vectors and three ints whose constructor sets only Life, the rest
 * starting at default zero; ParticlePool builds 4096 of these once and reuses them.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using System;
public sealed class Sprite
{
    public Vector3 Position;
    public Vector3 Velocity;
    public Vector3 Target;
    public Vector3 Normal;
    public Vector3 Tangent;
    public int Life;
    public int Kind;
    public int Flags;
    public Sprite()
    {
        this.Life = 0;
    }
}
