/*
 * Mutable record for one shot-like entry: a state, frame counter and kind, world and screen
 * positions, two more vectors and two velocity components. The constructor zeroes State, Frame and
 * Kind.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace _3DSTG
{
    public sealed class Bullet2
    {
        public int State;
        public int Frame;
        public int Kind;
        public Vector3 Position;
        public Vector3 ScreenPosition;
        public Vector3 Acceleration;
        public Vector3 Heading;
        public float VelocityX;
        public float VelocityY;

        public Bullet2()
        {
            this.State = 0;
            this.Frame = 0;
            this.Kind = 0;
        }
    }
}
