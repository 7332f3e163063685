using Microsoft.Xna.Framework;

/// <summary>
/// Draws the terrain with the view and projection MainGame.Draw gives it each frame: the camera's
/// fixed view while unrotatebg is set, the rotating view otherwise.
/// </summary>
public sealed class ScoreHud : DrawableGameComponent
{
    public Matrix viewmatrix;

    public Matrix projectionmatrix;

    public ScoreHud(Game game) : base(game)
    {
    }

    /// <summary>
    /// The terrain is the scene's skybox model, the one scene model no other draw uses.
    /// </summary>
    public override void Draw(GameTime gameTime)
    {
        _3DSTG.MainGame.EffectRenderer.DrawModelStandard(_3DSTG.MainGame.Scene.SkyboxModel.Model, StringTable.GetString(-1576634558), _3DSTG.MainGame.WorldMatrix, this.viewmatrix, this.projectionmatrix);
    }
}
