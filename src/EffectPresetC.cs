using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// A long-lived preset: up to 3000 particles lasting eight seconds, with oe set to 5.
/// </summary>
internal sealed class EffectPresetC : GameBase

{
    public EffectPresetC(Game 敵, ContentManager 穴)
        : base(敵, 穴)
    {


    }

    protected override void ApplyPreset(EffectSettings settings)
    {
        settings.oc = StringTable.GetString(-1576644219);
        settings.od = 3000;
        settings.oe = 5;
        settings.of = TimeSpan.FromSeconds(8.0);


        settings.og = 0f;


        // Both ranges run from -4 to 1.
        settings.oi = -4f;
        settings.oj = 1f;
        settings.ok = -4f;
        settings.ol = 1f;
        settings.oo = 4f;
        settings.om = new Vector3(-40f, -28f, 0f);


        // Both colours are opaque white, so the colour never changes over the particle's life.
        settings.op = new Microsoft.Xna.Framework.Graphics.Color(255, 255, 255, 255);
        settings.oq = new Microsoft.Xna.Framework.Graphics.Color(255, 255, 255, 255);
        // A symmetric range from -2.1 to 2.1.
        settings.os = -2.1f;

        settings.ot = 2.1f;
        settings.ou = 2f;
        settings.ov = 3f;
        settings.ow = 2f;
        settings.ox = 3f;
      

    }
}
