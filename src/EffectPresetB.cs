using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// A short-lived preset: up to 2500 particles lasting one second, with a blue-grey to translucent
/// white colour pair.
/// </summary>
internal sealed class EffectPresetB : GameBase
{
    public EffectPresetB(Game ゲーム, ContentManager Content) : base(ゲーム, Content) { }


    protected override void ApplyPreset(EffectSettings settings)
    {
        settings.oc = StringTable.GetString(-1576644245);
        settings.od = 2500;
        settings.oe = 1;
        settings.of = TimeSpan.FromSeconds(1.0);
        settings.og = 0.5f;
        // Unlike the other presets this sets a negative value here, with og at 0.5.
        settings.oh = -0.5f;

        settings.oi = 0f;
        settings.oj = 1f;
        settings.ok = -0.5f;
        settings.ol = 0.5f;

        settings.oo = 0.05f;
        settings.om = new Vector3(-10f, 0f, 0f);

        settings.op = new Microsoft.Xna.Framework.Graphics.Color(64, 96, 128, 255);
        // The second colour has alpha 128, half transparent.
        settings.oq = new Microsoft.Xna.Framework.Graphics.Color(255, 255, 255, 128);

        // A zero range on both ends means this preset adds no variation here.
        settings.os = 0f;
        settings.ot = 0f;

        // Small paired ranges, 1.5 to 1.5 and 2 to 2.5.
        settings.ou = 1.5f;
        settings.ov = 1.5f;
        settings.ow = 2f;
        settings.ox = 2.5f;
    }
}
