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
        settings.oc = StringTable.GetString(-1576635625);
        settings.oe = 4;
        settings.od = 2000;
        settings.of = TimeSpan.FromSeconds(1.5);
        settings.og = 1f;
        settings.oh = 0.5f;
        settings.oi = 2f;
        settings.oj = 4f;
        settings.ok = -4f;
        settings.ol = 4f;
        settings.om = new Vector3(-20f, -3f, 0f);
        settings.op = Color.Gray;
        settings.oq = Color.White;
        settings.os = 0f;
        settings.ot = 0f;
        settings.ou = 2f;
        settings.ov = 4f;
        settings.ow = 7f;
        settings.ox = 10f;
    }
}
