/*
 * Holds one notice slot: a countdown Timer, a Kind and a Value, all starting at zero.
 */
using Microsoft.Xna.Framework;

public sealed class BonusSlot
{

    public int Timer;
    public int Kind;
    public int Value;

    public BonusSlot()
    {

    }


}
