/*
 * Supplies a particle preset whose look stays constant: start and end colors are both opaque
 * white, and the size settings are 2 by 3 at both ends, so only the speed, scale and rotation
 * ranges vary.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// A long-lived preset: up to 3000 particles lasting eight seconds, with ParticleCount set to 5.
/// </summary>
internal sealed class EffectPresetC : GameBase

{
    public EffectPresetC(Game 敵, ContentManager 穴)
        : base(敵, 穴)
    {


    }

    protected override void ApplySettings(EffectSettings settings)
    {
        settings.Name = StringTable.GetString(-1576644219);
        settings.MaxParticles = 3000;
        settings.ParticleCount = 5;
        settings.Lifetime = TimeSpan.FromSeconds(8.0);


        settings.Gravity = 0f;


        // Speed and scale both span -4 to 1, so four fifths of each range lies below zero.
        settings.MinSpeed = -4f;
        settings.MaxSpeed = 1f;
        settings.MinScale = -4f;
        settings.MaxScale = 1f;
        settings.Intensity = 4f;
        settings.Offset = new Vector3(-40f, -28f, 0f);


        settings.StartColor = new Microsoft.Xna.Framework.Graphics.Color(255, 255, 255, 255);
        settings.EndColor = new Microsoft.Xna.Framework.Graphics.Color(255, 255, 255, 255);
        settings.MinRotation = -2.1f;

        settings.MaxRotation = 2.1f;
        settings.InitialWidth = 2f;
        settings.InitialHeight = 3f;
        settings.FinalWidth = 2f;
        settings.FinalHeight = 3f;
      

    }
}
