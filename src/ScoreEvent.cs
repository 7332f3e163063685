/*
 * Holds one score event: a Timer, zero when free, and a Kind.
 */
using Microsoft.Xna.Framework;

public sealed class ScoreEvent

{
    public int Timer;
    public int Kind;

    public ScoreEvent()
    {
        this.Timer = 0;
    }

}
