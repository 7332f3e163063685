using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// The bullet particle layer; MainGame draws it just in front of the sky (draw order 200).
/// </summary>
internal sealed class BulletBackdrop : GameBase
{
    public BulletBackdrop(Game game, ContentManager content) : base(game, content) { }


    protected override void ApplySettings(EffectSettings settings)
    {
        // Nothing in its name or draw order asks for more than the defaults of EffectSettings:
        // no texture, 100 particles living one second, standard alpha blending.
    }
}
