/*
 * Holds one burst entry: a Timer, zero when free, and a Value.
 */
using Microsoft.Xna.Framework;

public sealed class ParticleBurst
{
    public int Timer;
    public int Value;

    public ParticleBurst()
    {
        this.Timer = 0;

    }


}
