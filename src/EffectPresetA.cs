using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// A particle preset; ApplyPreset fills the shared settings that the base class uses.
/// </summary>
internal sealed class EffectPresetA : GameBase
{
    public EffectPresetA(Game version, ContentManager content) : base(version, content) { }


    protected override void ApplyPreset(EffectSettings settings)
    {
        settings.oc = StringTable.GetString(-1576644274);
        // The preset caps the count at 2500 particles, each living 2.2 seconds.
        settings.od = 2500;
        settings.of = TimeSpan.FromSeconds(2.2);


        settings.oh = 1f;


        // Paired minimum and maximum ranges; here the first pair runs from -50 to 50 and the
        // second from 0 to 5.
        settings.oi = -50f;
        settings.oj = 50f;
        settings.ok = 0f;
        settings.ol = 5f;

        // Each preset sets this vector to its own value; here it is strongly negative on X.
        settings.om = new Vector3(-1000f, 15f, 0f);
        settings.oo = 1f;
        settings.op = Microsoft.Xna.Framework.Graphics.Color.LightGray;

        settings.oq = Microsoft.Xna.Framework.Graphics.Color.White;
        settings.os = -2f;
        settings.ot = 2f;

        // Two paired ranges, 350 to 600 and 800 to 1200, much larger than the other presets use.
        settings.ou = 350f;
        settings.ov = 600f;
        settings.ow = 800f;
        settings.ox = 1200f;
        
    }
}
