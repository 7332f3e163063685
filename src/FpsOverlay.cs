/*
 * Measures the frame rate as a debug overlay component and draws it in a translucent box at the
 * top left. Draw counts frames, and Update turns that count into frames per second once per
 * reporting interval and rebuilds the text that Draw shows. Initialize must find a DebugManager in
 * Game.Services, whose sprite batch, font and white texture Draw uses. When a command host is also
 * present, a registered command can show or hide the overlay.
 */
using System.Diagnostics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

public sealed class FpsOverlay : DrawableGameComponent
{
    private System.TimeSpan reportInterval;
    private float fps;
    private int frameCount;

    /// <summary>
    /// Reused for every report: Update clears it by setting Length to 0 and appends again rather
    /// than building a new string.
    /// </summary>
    private System.Text.StringBuilder text = new System.Text.StringBuilder(16);

    private DebugSample.DebugManager debugManager;
    private Stopwatch stopwatch;


    public FpsOverlay(Game game) : base(game)
    {
        this.reportInterval = System.TimeSpan.FromSeconds(1.0);
    }


    public float Fps()
    {
        return this.fps;
    }

    private void SetFps(float value)
    {
        this.fps = value;
    }

    public System.TimeSpan ReportInterval()
    {
        return this.reportInterval;
    }


    public void ReportInterval(System.TimeSpan interval)
    {
        this.reportInterval = interval;
    }



    public override void Initialize()
    {
        debugManager = (base.Game.Services.GetService(typeof(DebugSample.DebugManager)) as DebugSample.DebugManager);

        if (debugManager == null)
        {
            // Initialize fails when no DebugManager service is registered, so that service must be
            // added to Game.Services before this component initializes.
            throw new System.InvalidOperationException(StringTable.GetString(-1576644390));
        }

        DebugSample.IDebugCommandHost dc = base.Game.Services.GetService(typeof(DebugSample.IDebugCommandHost)) as DebugSample.IDebugCommandHost;

        if (dc != null)
        {
            dc.RegisterCommand(StringTable.GetString(-1576644341), StringTable.GetString(-1576644335), this.del_DebugCommandHidden);

            // The overlay starts hidden only when a command host exists, and that host's
            // registered command can show it again.
            base.Visible = false;
        }

        this.SetFps(0f);

        this.frameCount = 0;

        this.stopwatch = Stopwatch.StartNew();

        this.text.Length = 0;

        base.Initialize();
    }



    private void del_DebugCommandHidden(DebugSample.IDebugCommandHost host, string command, System.Collections.Generic.IList<string> arguments)
    {


        // With no arguments the command toggles Visible. Otherwise each argument is lowercased and
        // compared with two table strings, the first showing the overlay and the second hiding it,
        // while other words are ignored, so the last matching argument decides.
        if (arguments.Count == 0)
        {
            base.Visible = !base.Visible;
        }


        foreach (string argument in arguments)
        {
            string lowered;
            if ((lowered = argument.ToLower()) != null)
            {
                if (!(lowered == StringTable.GetString(-1576644313)))
                {
                    if (!(lowered == StringTable.GetString(-1576644308)))
                    {
                        continue;
                    }
                }
                else
                {
                    base.Visible = true;
                    continue;
                }
                base.Visible = false;
            }
        }
    }


    public override void Update(GameTime gameTime)
    {

        if (this.stopwatch.Elapsed > this.ReportInterval())
        {
            // Divides the frames drawn since the last report by the seconds that actually passed,
            // not by the interval: 58 frames over 1.02 seconds gives about 56.86.
            this.SetFps(this.frameCount / (float)this.stopwatch.Elapsed.TotalSeconds);


            this.stopwatch.Reset();
            this.stopwatch.Start();
            this.frameCount = 0;
            this.text.Length = 0;
            this.text.Append(StringTable.GetString(-1576644294));

            TextFormatter.AppendTwoDecimals(this.text, this.Fps());
        }
    }


    public override void Draw(GameTime gameTime)
    {
        this.frameCount++;

        var sbatch = debugManager.SpriteBatch;
        var sfont = debugManager.DebugFont;


        var refLtd = sfont.MeasureString(StringTable.GetString(-1576644282));


        // Box size comes from a reference string, at 14 times its width and 1.3 times its height,
        // and the box is then aligned TopLeft with 0.01 offsets.
        var rectL = new Rectangle(0, 0, (int)(refLtd.X * 14f), (int)(refLtd.Y * 1.3f));

        ScreenLayout transform = new ScreenLayout(sbatch.GraphicsDevice.Viewport);


        rectL = transform.Align(rectL, 0.01f, 0.01f, Anchor.TopLeft);

        refLtd = sfont.MeasureString(this.text);


        // Making the box the layout bounds means the following Align places the text relative to
        // the box rather than the whole viewport.
        transform.ScreenBounds = rectL;

        Vector2 position = transform.Align(refLtd, 0f, 0.1f, Anchor.Center);

        sbatch.Begin();
        sbatch.Draw(debugManager.WhiteTexture, rectL, new Microsoft.Xna.Framework.Graphics.Color(0, 0, 0, 128));
        sbatch.DrawString(sfont, this.text, position, Microsoft.Xna.Framework.Graphics.Color.White);
        sbatch.End();


        base.Draw(gameTime);
    }
}

/// <summary>
/// Number formatting for text kept in a StringBuilder.
/// </summary>
public static class TextFormatter
{
    /// <summary>
    /// Appends the number with two decimals and a '.' separator, so 56.9 gives "56.90".
    /// </summary>
    public static void AppendTwoDecimals(System.Text.StringBuilder builder, float number)
    {
        builder.Append(number.ToString("F2", System.Globalization.CultureInfo.InvariantCulture));
    }
}
