using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// The mountain particle layer; MainGame draws it in front of every layer but the shield (draw
/// order 600).
/// </summary>
internal sealed class MountainBackdrop : GameBase
{
    public MountainBackdrop(Game game, ContentManager content) : base(game, content) { }


    protected override void ApplySettings(EffectSettings settings)
    {
        // Nothing in its name or draw order asks for more than the defaults of EffectSettings:
        // no texture, 100 particles living one second, standard alpha blending.
    }
}
