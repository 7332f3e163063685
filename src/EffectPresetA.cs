/*
 * Supplies a particle preset with a wide, symmetric spread: speeds from -50 to 50, rotations from
 * -2 to 2 and scales from 0 to 5, with colors going from LightGray to White over a 2.2 second
 * lifetime.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// A particle preset; ApplySettings fills the shared settings that the base class uses.
/// </summary>
internal sealed class EffectPresetA : GameBase
{
    public EffectPresetA(Game version, ContentManager content) : base(version, content) { }


    protected override void ApplySettings(EffectSettings settings)
    {
        settings.Name = StringTable.GetString(-1576644274);
        settings.MaxParticles = 2500;
        settings.Lifetime = TimeSpan.FromSeconds(2.2);


        settings.StartScale = 1f;


        settings.MinSpeed = -50f;
        settings.MaxSpeed = 50f;
        settings.MinScale = 0f;
        settings.MaxScale = 5f;

        settings.Offset = new Vector3(-1000f, 15f, 0f);
        settings.Intensity = 1f;
        settings.StartColor = Microsoft.Xna.Framework.Graphics.Color.LightGray;

        settings.EndColor = Microsoft.Xna.Framework.Graphics.Color.White;
        settings.MinRotation = -2f;
        settings.MaxRotation = 2f;

        // Size settings go from 350 by 600 to 800 by 1200, so height exactly doubles while width
        // rises about 2.3 times.
        settings.InitialWidth = 350f;
        settings.InitialHeight = 600f;
        settings.FinalWidth = 800f;
        settings.FinalHeight = 1200f;
        
    }
}
