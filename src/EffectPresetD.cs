using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// A soft, additive preset: tiny particles lasting five seconds.
/// </summary>
internal sealed class EffectPresetD : GameBase
{
    public EffectPresetD(Game ゲーム, ContentManager Content) : base(ゲーム, Content) { }


    protected override void ApplyPreset(EffectSettings settings)
    {
        settings.oc = StringTable.GetString(-1576644139);
        settings.od = 3000;
        settings.of = TimeSpan.FromSeconds(5.0);


        // All the ranges are zero, so every particle behaves the same.
        settings.og = 0f;
        settings.oi = 0f;
        settings.oj = 0f;
        settings.ok = 0f;
        settings.ol = 0f;
        settings.oo = 1f;


        settings.om = new Vector3(-20f, 0f, 0f);

        settings.op = new Microsoft.Xna.Framework.Graphics.Color(255, 255, 255, 150);

        settings.oq = new Microsoft.Xna.Framework.Graphics.Color(255, 255, 255, 200);

        // Four equal values give a fixed size of 0.1.
        settings.ou = 0.1f;
        settings.ov = 0.1f;
        settings.ow = 0.1f;
        settings.ox = 0.1f;

        // Source alpha with One makes the particles add light and brighten whatever lies behind
        // them.
        settings.oy = Microsoft.Xna.Framework.Graphics.Blend.SourceAlpha;
        settings.oz = Microsoft.Xna.Framework.Graphics.Blend.One;
    }

}
