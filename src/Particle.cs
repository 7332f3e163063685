/*
 * Holds one particle: ParticlePool.Update treats Frame above zero as live, adds Acceleration to
 * Position each frame, stores the projected point in ScreenPosition and counts Frame down.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
public sealed class Particle
{
    public Vector3 Position;
    public Vector3 ScreenPosition;
    public Vector3 Acceleration;
    public int Frame;
    public int Kind;
    public Particle()
    {
        this.Frame = 0;
        this.Kind = 0;
    }
}
