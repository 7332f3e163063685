/*
 * A plain record of two endpoints plus Index and Count, both zeroed by the constructor;
 * ParticlePool.Reset frees every segment by setting Index back to 0.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using System;
public sealed class Segment
{
    public Vector3 Start;
    public Vector3 End;
    public int Index;
    public int Count;
    public Segment()
    {
        this.Index = 0;
        this.Count = 0;
    }
}
