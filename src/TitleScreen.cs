using Microsoft.Xna.Framework.Graphics;

/// <summary>
/// Full-screen filter: an effect of a given strength applied to a target the size of the screen.
/// Initialize, SetStrength and SetEffect only keep their values; Prepare builds the target from
/// them, so it comes last.
/// </summary>
public sealed class TitleScreen
{
    private GraphicsDevice device;

    private int width;

    private int height;

    private double strength;

    private Effect effect;

    private RenderTarget2D target;

    public void Initialize(GraphicsDevice device, int width, int height)
    {
        this.device = device;
        this.width = width;
        this.height = height;
    }

    public void SetStrength(double strength)
    {
        this.strength = strength;
    }

    public void SetEffect(Effect effect)
    {
        this.effect = effect;
    }

    public void Prepare()
    {
        this.target = new RenderTarget2D(this.device, this.width, this.height, 1, SurfaceFormat.Color, MultiSampleType.None, 0);
    }
}
