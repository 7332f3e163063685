/*
 * Plain value structs pairing a Vector4 colour with a Vector4 HSV form; Lightdata adds a position
 * and two floats, rot and arc.
 */
using Microsoft.Xna.Framework;

/*
ライトの実データ構造体を提供している。
*/

namespace _3DSTG
{
    public struct Colordata
    {
        public Vector4 color; // XYZにRGBがある
        public Vector4 hsv;   // XYZに色相・彩度・明度がある
    }

    public struct Lightdata
    {
        public Vector3 pos;
        public Vector4 color;
        public Vector4 hsv;

        public float rot;
        public float arc;
    }
}
