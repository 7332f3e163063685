/*
 * Supplies a preset with every speed and scale range at zero and a fixed 0.1 by 0.1 size, so its
 * settings differ only in color, a five-second lifetime and blending.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

internal sealed class EffectPresetD : GameBase
{
    public EffectPresetD(Game ゲーム, ContentManager Content) : base(ゲーム, Content) { }


    protected override void ApplySettings(EffectSettings settings)
    {
        settings.Name = StringTable.GetString(-1576644139);
        settings.MaxParticles = 3000;
        settings.Lifetime = TimeSpan.FromSeconds(5.0);


        settings.Gravity = 0f;
        settings.MinSpeed = 0f;
        settings.MaxSpeed = 0f;
        settings.MinScale = 0f;
        settings.MaxScale = 0f;
        settings.Intensity = 1f;


        settings.Offset = new Vector3(-20f, 0f, 0f);

        settings.StartColor = new Microsoft.Xna.Framework.Graphics.Color(255, 255, 255, 150);

        settings.EndColor = new Microsoft.Xna.Framework.Graphics.Color(255, 255, 255, 200);

        settings.InitialWidth = 0.1f;
        settings.InitialHeight = 0.1f;
        settings.FinalWidth = 0.1f;
        settings.FinalHeight = 0.1f;

        // SourceAlpha with One adds the source color, scaled by its alpha, onto what is already
        // drawn; among these four presets only this one sets blend factors.
        settings.SourceBlend = Microsoft.Xna.Framework.Graphics.Blend.SourceAlpha;
        settings.DestinationBlend = Microsoft.Xna.Framework.Graphics.Blend.One;
    }

}
