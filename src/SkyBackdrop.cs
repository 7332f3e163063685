using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// The sky particle layer; MainGame draws it first (draw order 100), behind every other layer.
/// </summary>
internal sealed class SkyBackdrop : GameBase
{
    public SkyBackdrop(Game game, ContentManager content) : base(game, content) { }


    protected override void ApplySettings(EffectSettings settings)
    {
        // Nothing in its name or draw order asks for more than the defaults of EffectSettings:
        // no texture, 100 particles living one second, standard alpha blending.
    }
}
