using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// The player particle layer; MainGame draws it between the hill and cloud layers (draw order 350).
/// </summary>
internal sealed class PlayerBackdrop : GameBase
{
    public PlayerBackdrop(Game game, ContentManager content) : base(game, content) { }


    protected override void ApplySettings(EffectSettings settings)
    {
        // Nothing in its name or draw order asks for more than the defaults of EffectSettings:
        // no texture, 100 particles living one second, standard alpha blending.
    }
}
