// Stand-in for XNA 3.1 (Microsoft.Xna.Framework): MathHelper. Written from the game's callers; does the real arithmetic.
using System;

namespace Microsoft.Xna.Framework
{
    public static class MathHelper
    {
        public const float PiOver4 = (float)(Math.PI / 4.0);

        public static float ToRadians(float degrees)
        {
            return (float)(degrees * (Math.PI / 180.0));
        }

        public static float Lerp(float value1, float value2, float amount)
        {
            return value1 + (value2 - value1) * amount;
        }

        public static float Clamp(float value, float min, float max)
        {
            value = value > max ? max : value;
            value = value < min ? min : value;
            return value;
        }
    }
}
