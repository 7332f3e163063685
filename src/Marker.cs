/*
 * A plain data holder: the constructor zeroes Level, Scale and Score, Center keeps the default
 * zero vector, and ParticlePool.Reset frees a marker by setting Level to 0.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
public sealed class Marker
{
    public Vector3 Center;
    public int Level;
    public int Score;
    public float Scale;
    public Marker()
    {
        this.Level = 0;
        this.Scale = 0f;
        this.Score = 0;
    }
}
