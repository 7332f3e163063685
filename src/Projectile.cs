/*
 * Holds one pickup's position, velocity, remaining Life and Kind; a Life of zero means free.
 */
using Microsoft.Xna.Framework;

public sealed class Projectile
{
  
    public Vector2 Position; 

    public Vector2 Velocity;

    public int Life;

    public int Kind;
    public Projectile()
    {
        this.Life = 0;
    }

}
