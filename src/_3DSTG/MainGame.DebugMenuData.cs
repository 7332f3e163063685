/*
 * Serializable structs for the values the debug menu can edit: tone curves, bloom, character and
 * background lights, shadow settings, hemisphere colours, fog and per-material shading.
 * DebugMenuData holds them in jagged arrays, each element of dbd being one full set of
 * DebugMenuDataUnique values.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace _3DSTG
{
    public sealed partial class MainGame
    {
        //---デバッグメニュで変更できるデータ
        [System.Serializable]
        public struct DebugMenuData
        {
            /// <summary>
            /// Arrays are reference types, so copying a DebugMenuData shares its inner arrays
            /// rather than duplicating them.
            /// </summary>
            public DebugMenuDataUnique[][] dbd;

            public MaterialData[][] mat; // 材質
        }

        [System.Serializable]
        public struct DebugMenuDataUnique
        {
            /// <summary>
            /// The x and y arrays come in pairs per channel f, r, g and b; nothing here ties the
            /// lengths of a pair together.
            /// </summary>
            public float[] tonefx; // トーンカーブ
            public float[] tonefy;

            public float[] tonerx;
            public float[] tonery;

            public float[] tonegx;
            public float[] tonegy;

            public float[] tonebx;
            public float[] toneby;

            public float gBloomThreshold;
            public float gBlurAmount;

            public float gBloomIntensity;
            public float gBaseIntensity;

            public float gBloomSaturation;
            public float gBaseSaturation;

            /// <summary>
            /// Character and background lights are arrays of any length, while shlight is a single
            /// light.
            /// </summary>
            public Lightdata[] chlight;
            public Lightdata[] bglight;
            public Lightdata shlight;

            public float lightDistance;
            public float shadowMaxDepth;
            public float shadowperspective;

            /// <summary>
            /// Each Colordata keeps an RGB and an HSV form side by side; nothing here keeps the two
            /// consistent.
            /// </summary>
            public Colordata chhemi_skycolor;
            public Colordata chhemi_groundcolor;
            public Colordata bghemi_skycolor;
            public Colordata bghemi_groundcolor;

            public float dfog_near;
            public float dfog_far;

            public float hfog_near;
            public float hfog_far;

            public Vector4 dfogcolor;
            public Vector4 hfogcolor;

            public Vector4 dfoghsv;
            public Vector4 hfoghsv;
        }

        [System.Serializable]
        public struct MaterialData
        {
            /// <summary>
            /// These use XNA Color, with a byte per channel, unlike the Vector4 colours in the
            /// light and fog data.
            /// </summary>
            public Color diffuse;
            public float rimkr;
            public float rimpower;
            public Color rimcolor;
            public float shininess;
            public float specularpower;
            public float fresnelpower;
            public float fresnelangle;
        }
    }
}
