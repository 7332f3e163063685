// Stand-in for XNA 3.1 (Microsoft.Xna.Framework.Graphics): Color. Written from the game's callers; does the real arithmetic.
namespace Microsoft.Xna.Framework.Graphics
{
    // Packed as in XNA 3.1: one uint, A8R8G8B8 (B in the low byte). Float parts are clamped to 0..1, then scaled to 0..255.
    public struct Color
    {
        private uint packedValue;

        public Color(byte r, byte g, byte b)
            : this(r, g, b, (byte)255)
        {
        }

        public Color(byte r, byte g, byte b, byte a)
        {
            packedValue = ((uint)a << 24) | ((uint)r << 16) | ((uint)g << 8) | b;
        }

        public Color(float r, float g, float b)
            : this(ToByte(r), ToByte(g), ToByte(b), (byte)255)
        {
        }

        public Color(float r, float g, float b, float a)
            : this(ToByte(r), ToByte(g), ToByte(b), ToByte(a))
        {
        }

        public Color(Vector4 vector)
            : this(ToByte(vector.X), ToByte(vector.Y), ToByte(vector.Z), ToByte(vector.W))
        {
        }

        private static byte ToByte(float value)
        {
            if (value > 1f) value = 1f;
            if (value < 0f) value = 0f;
            return (byte)(value * 255f + 0.5f);
        }

        // Read/write, so that XmlSerializer (SaveGame's debug-menu data holds Color fields) writes and reads the channels.
        public byte R
        {
            get { return (byte)(packedValue >> 16); }
            set { packedValue = (packedValue & 0xFF00FFFFu) | ((uint)value << 16); }
        }

        public byte G
        {
            get { return (byte)(packedValue >> 8); }
            set { packedValue = (packedValue & 0xFFFF00FFu) | ((uint)value << 8); }
        }

        public byte B
        {
            get { return (byte)packedValue; }
            set { packedValue = (packedValue & 0xFFFFFF00u) | value; }
        }

        public byte A
        {
            get { return (byte)(packedValue >> 24); }
            set { packedValue = (packedValue & 0x00FFFFFFu) | ((uint)value << 24); }
        }

        public static Color White { get { return new Color(255, 255, 255, 255); } }
        public static Color Black { get { return new Color(0, 0, 0, 255); } }
        public static Color Gray { get { return new Color(128, 128, 128, 255); } }
        public static Color LightGray { get { return new Color(211, 211, 211, 255); } }
    }
}
