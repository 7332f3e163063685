/*
 * Supplies a small preset through ApplySettings: ParticleCount 1, a one-second lifetime, Gravity
 * 0.5 and a narrow speed range from 0 to 1.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

internal sealed class EffectPresetB : GameBase
{
    public EffectPresetB(Game ゲーム, ContentManager Content) : base(ゲーム, Content) { }


    protected override void ApplySettings(EffectSettings settings)
    {
        settings.Name = StringTable.GetString(-1576644245);
        settings.MaxParticles = 2500;
        settings.ParticleCount = 1;
        settings.Lifetime = TimeSpan.FromSeconds(1.0);
        settings.Gravity = 0.5f;
        // Unlike the other presets this sets a negative value here, with Gravity at 0.5.
        settings.StartScale = -0.5f;

        settings.MinSpeed = 0f;
        settings.MaxSpeed = 1f;
        settings.MinScale = -0.5f;
        settings.MaxScale = 0.5f;

        settings.Intensity = 0.05f;
        settings.Offset = new Vector3(-10f, 0f, 0f);

        // Color goes from opaque (64, 96, 128) to white at alpha 128, so the end alpha is about
        // half the start alpha.
        settings.StartColor = new Microsoft.Xna.Framework.Graphics.Color(64, 96, 128, 255);
        settings.EndColor = new Microsoft.Xna.Framework.Graphics.Color(255, 255, 255, 128);

        // Both rotation bounds are zero, so this preset gives no rotation range.
        settings.MinRotation = 0f;
        settings.MaxRotation = 0f;

        settings.InitialWidth = 1.5f;
        settings.InitialHeight = 1.5f;
        settings.FinalWidth = 2f;
        settings.FinalHeight = 2.5f;
    }
}
