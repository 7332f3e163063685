using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;

/// <summary>
/// Supplies the fixed effect settings for this game; every value is assigned on each ApplySettings
/// call, so nothing carries over between calls.
/// </summary>
internal sealed class GameSettingsProvider : GameBase
{
    public GameSettingsProvider(Game game, ContentManager content) : base(game, content)
    {
    }

    protected override void ApplySettings(EffectSettings settings)
    {
        // The text comes from the encrypted string table at run time, so it is not readable as a
        // literal in this file.
        settings.Name = StringTable.GetString(-1576635625);
        settings.ParticleCount = 4;
        settings.MaxParticles = 2000;
        settings.Lifetime = TimeSpan.FromSeconds(1.5);
        settings.Gravity = 1f;
        settings.StartScale = 0.5f;
        settings.MinSpeed = 2f;
        settings.MaxSpeed = 4f;
        settings.MinScale = -4f;
        settings.MaxScale = 4f;
        settings.Offset = new Vector3(-20f, -3f, 0f);
        settings.StartColor = Color.Gray;
        settings.EndColor = Color.White;
        settings.MinRotation = 0f;
        settings.MaxRotation = 0f;
        settings.InitialWidth = 2f;
        settings.InitialHeight = 4f;
        settings.FinalWidth = 7f;
        settings.FinalHeight = 10f;
    }
}
