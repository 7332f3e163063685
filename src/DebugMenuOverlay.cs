/*
 * Draws a gamepad tuning overlay over the game and, in the same call, reads pad input that changes
 * the entry MainGame.DebugMenu.dbd[sceneIndex][variantIndex] and several MainGame fields. Each
 * open frame follows a fixed order. It draws the background, the cursor marker, any color readout
 * and the current page. It then handles page, scene and variant switching on row 0, cursor
 * movement, stick and trigger edits and one-shot actions. It ends the sprite batch and finally
 * calls MainGame.ApplyPreset with the current indices. The page (selectshadowcolor), the cursor
 * row (selectmax) and a frame cooldown (noInput) persist in fields, so what a button does depends
 * on all three.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;
using _3DSTG;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using System.Management;

/// <summary>
/// Gamepad debug overlay, drawn only while MainGame.IsDebugMenuOpen is set. It pages through nine
/// settings pages and edits the entry dbd[sceneIndex][variantIndex] live. Input handling is mixed
/// into Draw, so each frame both renders and applies the edits.
/// </summary>
public sealed class DebugMenuOverlay : DrawableGameComponent
{
    /// <summary>
    /// Created in LoadContent and opened and closed only inside Draw. DrawPreview draws into it, so
    /// it may only be called while Draw has the batch begun.
    /// </summary>
    SpriteBatch debugmenusb;
    /// <summary>
    /// Current page index, 0 to 8. It changes only while the cursor is on row 0, and it wraps at
    /// both ends. It picks the page layout, which edits apply, the cursor limit in selectmaxs and
    /// the MainGame.DrawMode value set at the end of Draw.
    /// </summary>
    int selectshadowcolor;
    /// <summary>
    /// Cooldown in frames. It is set to 10 whenever a row-0 switch or a cursor move fires, and it
    /// drops by one at the start of each open frame. Only the row-0 switching block and the cursor
    /// block wait for it to reach 0.
    /// </summary>
    int noInput;
    /// <summary>
    /// Cursor row on the current page, from 0 to selectmaxs[selectshadowcolor]. Row 0 is the page
    /// header, where the shoulders and face buttons switch page, scene and variant. Row k of 1 or
    /// more sits on drawn row k+1, because each page draws a blank row after its header.
    /// </summary>
    int selectmax;
    /// <summary>
    /// Opacity for the color preview in DrawPreview. It is reset to 0 on each cursor move and grows
    /// by 0.05 per frame, so the preview reaches 1.0 twenty frames after the cursor stops.
    /// </summary>
    float alpha;

    /// <summary>
    /// Tone curve being edited on page 3, cycled 0 to 3 with X on row 1. 0 edits tonefx/tonefy,
    /// plotted white, and 1 to 3 edit the r, g and b arrays, plotted red, green and blue.
    /// </summary>
    public int toneChannel;
    /// <summary>
    /// Control point (0 to 4) of the chosen tone curve that the left stick moves on page 3. It is
    /// cycled with Y on row 1.
    /// </summary>
    public int toneIndex;
    /// <summary>
    /// First index into dbd. It is wrapped into 0..MainGame.GroupCount-1 both on row 0 (X/Y) and on
    /// page 8 row 1 (shoulders), and it is passed to ApplyPreset every open frame.
    /// </summary>
    public int sceneIndex;
    /// <summary>
    /// Second index into dbd, wrapped into 0..MainGame.ItemCount-1. It is changed on row 0 with A/B
    /// and on page 8 row 2 with the shoulders.
    /// </summary>
    public int variantIndex;

    float inc;
    float dec;
    /// <summary>
    /// Four 256-entry sample buffers for the page 3 tone plot, one per curve and one per horizontal
    /// pixel. colors holds the first curve offset by its input, and colors1 to colors3 hold the raw
    /// red, green and blue curve values.
    /// </summary>
    float[] colors = new float[256];
    float[] colors1 = new float[256];
    float[] colors2 = new float[256];
    float[] colors3 = new float[256];

    /// <summary>
    /// Only checks the argument; the SpriteBatch is built later in LoadContent.
    /// </summary>
    public DebugMenuOverlay(Game g)
           : base(g)
    {
        // Check for null g
        if (g == null) throw new ArgumentNullException(nameof(g));
    }

    /// <summary>
    /// The framework calls LoadContent once the graphics device exists, which is why the
    /// SpriteBatch is created here rather than in the constructor. Draw uses it without a null
    /// check.
    /// </summary>
    protected override void LoadContent()
    {
        debugmenusb = new SpriteBatch(GraphicsDevice);
    }
    /// <summary>
    /// Draws the hue/saturation/value picker for an HSV vector whose X, Y and Z lie in 0..1. W is
    /// ignored, and opacity comes from the alpha field. It has no Begin of its own, so the caller
    /// must already have begun debugmenusb.
    /// </summary>
    public void DrawPreview(Vector4 col)
    {
        // The panel and the plain triangle are fixed at (236,186) and (300,250). The thumb and
        // svThumb positions below are computed against these same offsets, so moving one means
        // moving all of them.
        debugmenusb.Draw(MainGame.colorPanel, new Vector2(236, 186), new Color(1.0f, 1.0f, 1.0f, alpha));
        debugmenusb.Draw(MainGame.rgtri, new Vector2(300, 250), new Color(1.0f, 1.0f, 1.0f, alpha));
        // The hue is converted at full saturation and value, so the tinted triangle shows the pure
        // hue and not the final color.
        Vector4 temp = new Vector4(col.X, 1.0f, 1.0f, alpha);
        temp = MainGame.Lighting.HsvToRgb(temp);
        debugmenusb.Draw(MainGame.rgtriColor, new Vector2(300, 250), new Color(temp));
        debugmenusb.Draw(MainGame.rgtriColor, new Vector2(300, 250), new Color(temp));
        // The hue sets the needle angle as hue*360-150 degrees around pivot (0,3). Hue 0 gives
        // -150°, hue 0.5 gives 30°, and hue 1 comes back to -150°.
        debugmenusb.Draw(MainGame.thumb, new Vector2(364, 314), null, Color.White, MathHelper.ToRadians(col.X * 360 - 150), new Vector2(0, 3), new Vector2(1, 1), SpriteEffects.None, 0);
        // Saturation moves the marker right and value moves it up over an 86-pixel square. S=0,V=0
        // lands at (317,353), S=1,V=1 at (403,267) and S=0.5,V=0.5 at (360,310).
        debugmenusb.Draw(MainGame.svThumb, new Vector2(317 + (col.Y * 86), 353 - (col.Z * 86)), new Color(1.0f, 1.0f, 1.0f, alpha));
    }

    /// <summary>
    /// Cuts a number's text to at most 5 characters by dropping the tail, with no rounding.
    /// "0.987654" becomes "0.987", "-0.12345" becomes "-0.12", and text of 5 or fewer characters
    /// comes back unchanged.
    /// </summary>
    private string FilterFloat(string num)
    {
        if (num.Length > 5)
        {
            num = num.Remove(5, num.Length - 5);
        }
        return num;
    }

    /// <summary>
    /// Builds readout strings for X, Y and Z only; W is not formatted. Each value goes through
    /// ToString() with no format and then FilterFloat, so the result uses the current culture's
    /// number format cut to 5 characters.
    /// </summary>
    private string[] FilterVector4(Vector4 vec)
    {
        string[] o = new string[3];
        o[0] = FilterFloat(vec.X.ToString());
        o[1] = FilterFloat(vec.Y.ToString());
        o[2] = FilterFloat(vec.Z.ToString());
        return o;
    }
    public override void Draw(GameTime gameTime)
    {
        // The right stick turns the camera before the open check, so it works every frame whether
        // or not the menu is shown. A full deflection adds 2 per frame to yaw or pitch.
        MainGame.Camera.YawAngle += MainGame.GamePadInput.ThumbSticks.Right.X * 2;
        MainGame.Camera.CameraPitch += MainGame.GamePadInput.ThumbSticks.Right.Y * 2;
        // Everything below, drawing and editing alike, happens only while this flag is set.
        if (MainGame.IsDebugMenuOpen)
        {
            // The decrement runs before any input check in the same frame. A cooldown of 10 set on
            // one frame therefore reaches 0 ten frames later, and a held input repeats every 10
            // frames.
            if (noInput > 0)
                noInput--;

            // Layout origin (100,100) with 20 px rows. drawRow counts rows as each page draws them.
            int x = 100;
            int y = 100;
            int rowHeight = 20;
            int drawRow = 0;
            // Highest cursor row for each page, indexed by selectshadowcolor. Each entry must
            // match the rows the page draws and edits; for example, page 4 draws six bloom rows,
            // so its cursor reaches row 7.
            int[] selectmaxs = { 13, 13, 8, 1, 7, 0, 4, 4, 4 };
            // Grows without limit; only the cursor moves below reset it to 0.
            alpha += 0.05f;
            // Drives the background panel size. From 0 it reaches full size after 10 frames and
            // then stays clamped at 1.
            MainGame.crop += 0.1f;
            if (MainGame.crop > 1.0f) MainGame.crop = 1.0f;

            debugmenusb.Begin();
            // The dark background starts 30 px left of and 20 px above the layout origin. Its side
            // is 400*crop pixels, so it grows from the top-left corner while crop rises.
            debugmenusb.Draw(MainGame.whiteTexture, new Rectangle(x - 30, y - 20, (int)(400 * MainGame.crop), (int)(400 * MainGame.crop)), new Color(0.0f, 0.0f, 0.0f, 0.4f));


            // Every page uses its header row plus one blank row, so item rows start at row 2. Row
            // 1 on the cursor therefore maps to y+40, which is one row past selectmax*rowHeight, while
            // row 0 sits on the header itself.
            if (selectmax != 0)
                debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576641200), new Vector2(x - 20, y + (rowHeight * selectmax) + rowHeight), Color.White);
            else
                debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576641200), new Vector2(x - 20, y + (rowHeight * selectmax)), Color.White);

            // The detail readout and the picker appear only when the cursor is on a color row. On
            // page 0 these are rows 3, 6, 9, 11 and 13; page 1 uses the same rows, and page 2 uses
            // rows 4 and 8.
            if (selectshadowcolor == 0)
            {
                if (selectmax == 3 || selectmax == 6 || selectmax == 9 || selectmax == 11 || selectmax == 13)
                {
                    // These first values exist only so xa and ya are definitely assigned. Every
                    // row admitted by the test above replaces them in one of the branches below.
                    string[] xa = FilterVector4(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[0].color);
                    string[] ya = FilterVector4(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[0].hsv);

                    if (selectmax == 3)
                    {
                        DrawPreview(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[0].hsv);
                        xa = FilterVector4(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[0].color);
                        ya = FilterVector4(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[0].hsv);
                    }
                    if (selectmax == 6)
                    {
                        DrawPreview(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[1].hsv);
                        xa = FilterVector4(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[1].color);
                        ya = FilterVector4(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[1].hsv);
                    }
                    if (selectmax == 9)
                    {
                        DrawPreview(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[2].hsv);
                        xa = FilterVector4(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[2].color);
                        ya = FilterVector4(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[2].hsv);
                    }
                    if (selectmax == 11)
                    {
                        DrawPreview(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chhemi_skycolor.hsv);
                        xa = FilterVector4(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chhemi_skycolor.color);
                        ya = FilterVector4(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chhemi_skycolor.hsv);
                    }
                    if (selectmax == 13)
                    {
                        DrawPreview(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chhemi_groundcolor.hsv);
                        xa = FilterVector4(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chhemi_groundcolor.color);
                        ya = FilterVector4(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chhemi_groundcolor.hsv);
                    }

                    // The left column at x+180 shows the stored color and the right column at
                    // x+280 shows the HSV vector being edited, one component per 20 px row from
                    // y+50.
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647955) + xa[0], new Vector2(x + 180, y + 50), Color.White);
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647941) + xa[1], new Vector2(x + 180, y + 70), Color.White);
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647935) + xa[2], new Vector2(x + 180, y + 90), Color.White);
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647921) + ya[0], new Vector2(x + 280, y + 50), Color.White);
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647915) + ya[1], new Vector2(x + 280, y + 70), Color.White);
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647901) + ya[2], new Vector2(x + 280, y + 90), Color.White);
                }
            }
            if (selectshadowcolor == 1)
            {
                if (selectmax == 3 || selectmax == 6 || selectmax == 9 || selectmax == 11 || selectmax == 13)
                {
                    // Same readout as page 0, but it reads bglight and the bghemi colors, so pages
                    // 0 and 1 share row numbers and differ only in which fields they show.
                    string[] xa = FilterVector4(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[0].color);
                    string[] ya = FilterVector4(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[0].hsv);

                    if (selectmax == 3)
                    {
                        DrawPreview(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[0].hsv);
                        xa = FilterVector4(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[0].color);
                        ya = FilterVector4(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[0].hsv);
                    }
                    if (selectmax == 6)
                    {
                        DrawPreview(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[1].hsv);
                        xa = FilterVector4(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[1].color);
                        ya = FilterVector4(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[1].hsv);
                    }
                    if (selectmax == 9)
                    {
                        DrawPreview(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[2].hsv);
                        xa = FilterVector4(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[2].color);
                        ya = FilterVector4(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[2].hsv);
                    }
                    if (selectmax == 11)
                    {
                        DrawPreview(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bghemi_skycolor.hsv);
                        xa = FilterVector4(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bghemi_skycolor.color);
                        ya = FilterVector4(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bghemi_skycolor.hsv);
                    }
                    if (selectmax == 13)
                    {
                        DrawPreview(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bghemi_groundcolor.hsv);
                        xa = FilterVector4(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bghemi_groundcolor.color);
                        ya = FilterVector4(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bghemi_groundcolor.hsv);
                    }

                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647955) + xa[0], new Vector2(x + 180, y + 50), Color.White);
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647941) + xa[1], new Vector2(x + 180, y + 70), Color.White);
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647935) + xa[2], new Vector2(x + 180, y + 90), Color.White);
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647921) + ya[0], new Vector2(x + 280, y + 50), Color.White);
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647915) + ya[1], new Vector2(x + 280, y + 70), Color.White);
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647901) + ya[2], new Vector2(x + 280, y + 90), Color.White);
                }
            }
            // On the fog page, row 4 shows the dfog color and row 8 the hfog color, matching the
            // swatch rows the page draws.
            if (selectshadowcolor == 2)
            {
                if (selectmax == 4 || selectmax == 8)
                {
                    string[] xa = FilterVector4(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].dfogcolor);
                    string[] ya = FilterVector4(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].dfoghsv);

                    if (selectmax == 4)
                    {
                        DrawPreview(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].dfoghsv);
                        xa = FilterVector4(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].dfogcolor);
                        ya = FilterVector4(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].dfoghsv);
                    }
                    if (selectmax == 8)
                    {
                        DrawPreview(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].hfoghsv);
                        xa = FilterVector4(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].hfogcolor);
                        ya = FilterVector4(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].hfoghsv);
                    }

                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647955) + xa[0], new Vector2(x + 180, y + 50), Color.White);
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647941) + xa[1], new Vector2(x + 180, y + 70), Color.White);
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647935) + xa[2], new Vector2(x + 180, y + 90), Color.White);
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647921) + ya[0], new Vector2(x + 280, y + 50), Color.White);
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647915) + ya[1], new Vector2(x + 280, y + 70), Color.White);
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647901) + ya[2], new Vector2(x + 280, y + 90), Color.White);
                }
            }

            // The current scene and variant indices are drawn on every page at (x+300, y+20), so
            // the edited entry stays visible whatever page is open.
            debugmenusb.DrawString(MainGame.fontSmall, sceneIndex.ToString() + StringTable.GetString(-1576647895) + variantIndex.ToString(), new Vector2(x + 300, y + (rowHeight)), Color.White);

            // Pages are drawn from field values before this frame's input runs. Edits made below
            // therefore show in the labels on the next frame.
            switch (selectshadowcolor)
            {
                case 0:
                    // Page 0 layout by cursor row: rows 2, 5 and 8 show the rot/arc readout for
                    // chlight 0, 1 and 2. Rows 3, 6 and 9 hold their swatches, and rows 11 and 13
                    // hold the sky and ground swatches. Rows 1, 4, 7, 10 and 12 are label rows
                    // with no edit.
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647881), new Vector2(x, y + (rowHeight * drawRow)), Color.White); 
                    drawRow++;
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647860), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647841), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    // The rot/arc values are shown only while the cursor is on that light's row,
                    // beside the label at x+120.
                    if (selectmax == 2)
                        debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647822) + MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[0].rot + StringTable.GetString(-1576647810) + MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[0].arc, new Vector2(x + 120, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647799), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    // Each swatch is a 30x15 box filled with the HSV value converted to RGB, drawn
                    // 80 px right of its label.
                    debugmenusb.Draw(MainGame.whiteTexture, new Rectangle(x + 80, y + (rowHeight * drawRow) + 5, 30, 15), new Color(MainGame.Lighting.HsvToRgb(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[0].hsv)));
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647783), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647841), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    
                    if (selectmax == 5)
                        debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647822) + MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[1].rot + StringTable.GetString(-1576647810) + MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[1].arc, new Vector2(x + 120, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647799), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    debugmenusb.Draw(MainGame.whiteTexture, new Rectangle(x + 80, y + (rowHeight * drawRow) + 5, 30, 15), new Color(MainGame.Lighting.HsvToRgb(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[1].hsv)));
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647768), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647841), new Vector2(x, y + (rowHeight * drawRow)), Color.White);

                    if (selectmax == 8)
                        debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647822) + MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[2].rot + StringTable.GetString(-1576647810) + MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[2].arc, new Vector2(x + 120, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647799), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    debugmenusb.Draw(MainGame.whiteTexture, new Rectangle(x + 80, y + (rowHeight * drawRow) + 5, 30, 15), new Color(MainGame.Lighting.HsvToRgb(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[2].hsv)));
                    drawRow++;

                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647749), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647799), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    debugmenusb.Draw(MainGame.whiteTexture, new Rectangle(x + 80, y + (rowHeight * drawRow) + 5, 30, 15), new Color(MainGame.Lighting.HsvToRgb(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chhemi_skycolor.hsv)));
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647726), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647799), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    debugmenusb.Draw(MainGame.whiteTexture, new Rectangle(x + 80, y + (rowHeight * drawRow) + 5, 30, 15), new Color(MainGame.Lighting.HsvToRgb(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chhemi_groundcolor.hsv)));
                    drawRow++;
                    break;
                case 1:
                    // Same layout and row numbers as page 0, reading bglight and the bghemi colors
                    // instead of chlight and the chhemi colors.
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647704), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647860), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647841), new Vector2(x, y + (rowHeight * drawRow)), Color.White); 
                    if (selectmax == 2)
                        debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647822) + MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[0].rot + StringTable.GetString(-1576647810) + MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[0].arc, new Vector2(x + 120, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647799), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    debugmenusb.Draw(MainGame.whiteTexture, new Rectangle(x + 80, y + (rowHeight * drawRow) + 5, 30, 15), new Color(MainGame.Lighting.HsvToRgb(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[0].hsv)));
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647783), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647841), new Vector2(x, y + (rowHeight * drawRow)), Color.White);

                    if (selectmax == 5)
                        debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647822) + MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[1].rot + StringTable.GetString(-1576647810) + MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[1].arc, new Vector2(x + 120, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647799), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    debugmenusb.Draw(MainGame.whiteTexture, new Rectangle(x + 80, y + (rowHeight * drawRow) + 5, 30, 15), new Color(MainGame.Lighting.HsvToRgb(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[1].hsv)));
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647768), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647841), new Vector2(x, y + (rowHeight * drawRow)), Color.White);

                    if (selectmax == 8)
                        debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647822) + MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[2].rot + StringTable.GetString(-1576647810) + MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[2].arc, new Vector2(x + 120, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647799), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    debugmenusb.Draw(MainGame.whiteTexture, new Rectangle(x + 80, y + (rowHeight * drawRow) + 5, 30, 15), new Color(MainGame.Lighting.HsvToRgb(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[2].hsv)));
                    drawRow++;

                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647749), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647799), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    debugmenusb.Draw(MainGame.whiteTexture, new Rectangle(x + 80, y + (rowHeight * drawRow) + 5, 30, 15), new Color(MainGame.Lighting.HsvToRgb(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bghemi_skycolor.hsv)));
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647726), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647799), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    debugmenusb.Draw(MainGame.whiteTexture, new Rectangle(x + 80, y + (rowHeight * drawRow) + 5, 30, 15), new Color(MainGame.Lighting.HsvToRgb(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bghemi_groundcolor.hsv)));
                    drawRow++;
                    break;
                case 2:
                    // Fog page rows: 2 and 3 are dfog near and far, 4 is the dfog swatch, 6 and 7
                    // are hfog near and far, and 8 is the hfog swatch. Rows 1 and 5 are labels.
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576645630), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576645613), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576645596) + MainGame.DebugMenu.dbd[sceneIndex][variantIndex].dfog_near, new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576645575) + MainGame.DebugMenu.dbd[sceneIndex][variantIndex].dfog_far, new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647799), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    debugmenusb.Draw(MainGame.whiteTexture, new Rectangle(x + 80, y + (rowHeight * drawRow) + 5, 30, 15), new Color(MainGame.Lighting.HsvToRgb(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].dfoghsv)));
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576645550), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576645596) + MainGame.DebugMenu.dbd[sceneIndex][variantIndex].hfog_near, new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576645575) + MainGame.DebugMenu.dbd[sceneIndex][variantIndex].hfog_far, new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647799), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    debugmenusb.Draw(MainGame.whiteTexture, new Rectangle(x + 80, y + (rowHeight * drawRow) + 5, 30, 15), new Color(MainGame.Lighting.HsvToRgb(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].hfoghsv)));
                    drawRow++;
                    break;
                case 3:
                    // Tone page: only the header and one label row (cursor row 1) are drawn here.
                    // The curve plot itself is drawn later in Draw, after the input edits.
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576645535), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576645511), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    drawRow++;
                    break;
                case 4:
                    // Bloom page: row 1 is the scene-shift row, and rows 2 to 7 show threshold,
                    // blur, bloom intensity, base intensity, bloom saturation and base saturation
                    // in that order.
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576645494), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576645479), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576645451) + MainGame.DebugMenu.dbd[sceneIndex][variantIndex].gBloomThreshold, new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576645423) + MainGame.DebugMenu.dbd[sceneIndex][variantIndex].gBlurAmount, new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576645386) + MainGame.DebugMenu.dbd[sceneIndex][variantIndex].gBloomIntensity, new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576645354) + MainGame.DebugMenu.dbd[sceneIndex][variantIndex].gBaseIntensity, new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576645321) + MainGame.DebugMenu.dbd[sceneIndex][variantIndex].gBloomSaturation, new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576645290) + MainGame.DebugMenu.dbd[sceneIndex][variantIndex].gBaseSaturation, new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    break;
                case 5:
                    // Header only. selectmaxs gives this page a limit of 0, so the cursor cannot
                    // leave row 0.
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576645263), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    drawRow++;
                    break;
                case 6:
                    // Shadow page: row 2 always shows shlight rot, arc and lightDistance, row 3
                    // shadowMaxDepth and row 4 shadowperspective.
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576645237), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576645216), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647841), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576647822) + MainGame.DebugMenu.dbd[sceneIndex][variantIndex].shlight.rot + StringTable.GetString(-1576647810) + MainGame.DebugMenu.dbd[sceneIndex][variantIndex].shlight.arc + StringTable.GetString(-1576645196) + MainGame.DebugMenu.dbd[sceneIndex][variantIndex].lightDistance, new Vector2(x + 120, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576645179) + MainGame.DebugMenu.dbd[sceneIndex][variantIndex].shadowMaxDepth.ToString(), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576645151) + MainGame.DebugMenu.dbd[sceneIndex][variantIndex].shadowperspective.ToString(), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    break;
                case 7:
                    // Rewritten every frame while this page is open, so EnemyBullets.ActiveScene always
                    // follows ModeNumber here.
                    MainGame.EnemyBullets.ActiveScene = (DisplayMode)MainGame.ModeNumber;
                    // Rows 1 to 3 show StageNumber, AreaNumber and ModeNumber, which the shoulders
                    // change. Row 4 shows EnemyBullets.ActiveScene, which is only ever set from
                    // ModeNumber here.
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576645120), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576645097) + MainGame.StageNumber.ToString(), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576645069) + MainGame.AreaNumber.ToString(), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576645044) + MainGame.ModeNumber.ToString(), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576645014) + MainGame.EnemyBullets.ActiveScene.ToString(), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    break;
                case 8:
                    // Rows 1 and 2 show sceneIndex and variantIndex, and row 3 is the row where a
                    // left-trigger press calls SaveFiles.SaveDebugMenu.
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576645005), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576644970) + sceneIndex.ToString(), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576644942) + variantIndex.ToString(), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    debugmenusb.DrawString(MainGame.fontSmall, StringTable.GetString(-1576644920), new Vector2(x, y + (rowHeight * drawRow)), Color.White);
                    drawRow++;
                    break;
            }


            // Page, scene and variant switching happen only on row 0 with the cooldown at 0.
            // Because the page changes only here, selectmax is always 0 on arrival at a new page
            // and never exceeds the new page's limit.
            if (selectmax == 0 && noInput == 0)
            {
                // The left shoulder moves to the next page and the right shoulder to the previous
                // one. Each fires once its frame counter is past 1, then waits out the 10-frame
                // cooldown.
                if (MainGame.inputState.LeftShoulderFrames > 1)
                {
                    selectshadowcolor += 1;
                    noInput = 10;
                }
                if (MainGame.inputState.RightShoulderFrames > 1)
                {
                    selectshadowcolor -= 1;
                    noInput = 10;
                }
                // Page wrap: 8+1 becomes 0, and 0-1 becomes 8.
                if (selectshadowcolor > 8)
                {
                    selectshadowcolor = 0;
                }
                if (selectshadowcolor < 0)
                {
                    selectshadowcolor = 8;
                }

                // X moves to the next scene and Y to the previous one. The result is wrapped into
                // 0..GroupCount-1; with GroupCount 4, index 3+1 becomes 0 and 0-1 becomes 3.
                if (MainGame.inputState.XFrames > 1)
                {
                    sceneIndex += 1;
                    noInput = 10;
                }
                if (MainGame.inputState.YFrames > 1)
                {
                    sceneIndex -= 1;
                    noInput = 10;
                }
                if (sceneIndex > MainGame.GroupCount - 1)
                {
                    sceneIndex = 0;
                }
                if (sceneIndex < 0)
                {
                    sceneIndex = MainGame.GroupCount - 1;
                }

                // A moves to the next variant and B to the previous one, with the same wrap
                // against ItemCount.
                if (MainGame.inputState.AFrames > 1)
                {
                    variantIndex += 1;
                    noInput = 10;
                }
                if (MainGame.inputState.BFrames > 1)
                {
                    variantIndex -= 1;
                    noInput = 10;
                }
                if (variantIndex > MainGame.ItemCount - 1)
                {
                    variantIndex = 0;
                }
                if (variantIndex < 0)
                {
                    variantIndex = MainGame.ItemCount - 1;
                }
            }
            // Page 7 shoulder edits fire only on the first frame the counter reports (== 1), not
            // with the cooldown. A held shoulder therefore changes the value once per press. No
            // bounds are applied to these numbers here.
            if (selectshadowcolor == 7)
            {
                if (selectmax == 1)
                {
                    if (MainGame.inputState.LeftShoulderFrames == 1)
                        MainGame.StageNumber += 1;
                    if (MainGame.inputState.RightShoulderFrames == 1)
                        MainGame.StageNumber -= 1;
                }
                if (selectmax == 2)
                {
                    if (MainGame.inputState.LeftShoulderFrames == 1)
                        MainGame.AreaNumber += 1;
                    if (MainGame.inputState.RightShoulderFrames == 1)
                        MainGame.AreaNumber -= 1;
                }
                if (selectmax == 3)
                {
                    if (MainGame.inputState.LeftShoulderFrames == 1)
                        MainGame.ModeNumber += 1;
                    if (MainGame.inputState.RightShoulderFrames == 1)
                        MainGame.ModeNumber -= 1;
                }
            }
            // Page 8 gives a second way to change the indices. The shoulders act on the first
            // pressed frame, with the same wrap against GroupCount and ItemCount as on row 0.
            if (selectshadowcolor == 8)
            {
                if (selectmax == 1)
                {
                    if (MainGame.inputState.LeftShoulderFrames == 1)
                    {
                        sceneIndex += 1;
                    }
                    if (MainGame.inputState.RightShoulderFrames == 1)
                    {
                        sceneIndex -= 1;
                    }
                    if (sceneIndex > MainGame.GroupCount - 1)
                    {
                        sceneIndex = 0;
                    }
                    if (sceneIndex < 0)
                    {
                        sceneIndex = MainGame.GroupCount - 1;
                    }
                }
                if (selectmax == 2)
                {

                    if (MainGame.inputState.LeftShoulderFrames == 1)
                    {
                        variantIndex += 1;
                    }
                    if (MainGame.inputState.RightShoulderFrames == 1)
                    {
                        variantIndex -= 1;
                    }
                    if (variantIndex > MainGame.ItemCount - 1)
                    {
                        variantIndex = 0;
                    }
                    if (variantIndex < 0)
                    {
                        variantIndex = MainGame.ItemCount - 1;
                    }
                }

            }
            // Down moves the cursor one row down and Up one row up. Each move resets the preview
            // fade and starts the 10-frame cooldown, so a held direction steps about every 10
            // frames.
            if (noInput == 0)
            {
                if (MainGame.inputState.DownFrames > 1 || MainGame.inputState.DownFrames > 15)
                {
                    selectmax += 1;
                    alpha = 0;
                    noInput = 10;
                }
                if (MainGame.inputState.UpFrames > 1 || MainGame.inputState.UpFrames > 15)
                {
                    selectmax -= 1;
                    alpha = 0;
                    noInput = 10;
                }
                // The cursor wraps per page. On page 4 (limit 7), row 7+1 becomes 0, and 0-1
                // becomes 7.
                if (selectmax > selectmaxs[selectshadowcolor])
                {
                    selectmax = 0;
                }
                if (selectmax < 0)
                {
                    selectmax = selectmaxs[selectshadowcolor];
                }
            }

            // Left stick X is applied every frame it is off centre. Rot rows add X*5 per frame,
            // and color rows add X/30 to saturation, so a full push held for 30 frames changes
            // saturation by 1. No range clamp is applied here.
            if (MainGame.inputState.LeftStick.X != 0)
            {
                if (selectshadowcolor == 0)
                {
                    if (selectmax == 2)
                    {
                        // Rot grows by five times the stick value per frame; half deflection for
                        // 60 frames adds 150.
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[0].rot += (MainGame.inputState.LeftStick.X * 5);
                    }
                    if (selectmax == 5)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[1].rot += (MainGame.inputState.LeftStick.X * 5);
                    }
                    if (selectmax == 8)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[2].rot += (MainGame.inputState.LeftStick.X * 5);
                    }
                    if (selectmax == 3)
                    {
                        // Saturation (HSV Y) of the selected color changes by the stick value
                        // divided by 30 each frame.
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[0].hsv.Y += (MainGame.inputState.LeftStick.X / 30);
                    }
                    if (selectmax == 6)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[1].hsv.Y += (MainGame.inputState.LeftStick.X / 30);
                    }
                    if (selectmax == 9)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[2].hsv.Y += (MainGame.inputState.LeftStick.X / 30);
                    }
                    if (selectmax == 11)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chhemi_skycolor.hsv.Y += (MainGame.inputState.LeftStick.X / 30); 
                    }
                    if (selectmax == 13)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chhemi_groundcolor.hsv.Y += (MainGame.inputState.LeftStick.X / 30);
                    }
                }
                if (selectshadowcolor == 1)
                {
                    if (selectmax == 2)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[0].rot += (MainGame.inputState.LeftStick.X * 5);
                    }
                    if (selectmax == 5)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[1].rot += (MainGame.inputState.LeftStick.X * 5);
                    }
                    if (selectmax == 8)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[2].rot += (MainGame.inputState.LeftStick.X * 5);
                    }
                    if (selectmax == 3)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[0].hsv.Y += (MainGame.inputState.LeftStick.X / 30);
                    }
                    if (selectmax == 6)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[1].hsv.Y += (MainGame.inputState.LeftStick.X / 30);
                    }
                    if (selectmax == 9)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[2].hsv.Y += (MainGame.inputState.LeftStick.X / 30);
                    }
                    if (selectmax == 11)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bghemi_skycolor.hsv.Y += (MainGame.inputState.LeftStick.X / 30);
                    }
                    if (selectmax == 13)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bghemi_groundcolor.hsv.Y += (MainGame.inputState.LeftStick.X / 30);
                    }
                }
                if (selectshadowcolor == 2)
                {
                    // Fog colors use the same saturation rate as the light colors, on fog rows 4
                    // and 8.
                    if (selectmax == 4)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].dfoghsv.Y += (MainGame.inputState.LeftStick.X / 30);
                    }
                    if (selectmax == 8)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].hfoghsv.Y += (MainGame.inputState.LeftStick.X / 30);
                    }
                }

                // Only row 2 of the shadow page takes stick input, turning shlight rot at the same
                // rate as the other lights.
                if (selectshadowcolor == 6 && selectmax == 2)
                {
                    MainGame.DebugMenu.dbd[sceneIndex][variantIndex].shlight.rot += (MainGame.inputState.LeftStick.X * 5);
                }


            }
            // Left stick Y changes arc on rot rows at five times the stick value per frame, and
            // value (HSV Z) on color rows at the stick value divided by 30.
            if (MainGame.inputState.LeftStick.Y != 0)
            {
                if (selectshadowcolor == 0)
                {
                    if (selectmax == 2)
                    {
                        // For chlight 0 the arc moves opposite to the stick's Y sign, while lights
                        // 1 and 2 below move with it; page 1 repeats this pattern for bglight.
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[0].arc -= (MainGame.inputState.LeftStick.Y * 5);
                    }
                    if (selectmax == 5)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[1].arc += (MainGame.inputState.LeftStick.Y * 5);
                    }
                    if (selectmax == 8)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[2].arc += (MainGame.inputState.LeftStick.Y * 5);
                    }
                    if (selectmax == 3)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[0].hsv.Z += (MainGame.inputState.LeftStick.Y / 30);
                    }
                    if (selectmax == 6)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[1].hsv.Z += (MainGame.inputState.LeftStick.Y / 30);
                    }
                    if (selectmax == 9)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[2].hsv.Z += (MainGame.inputState.LeftStick.Y / 30);
                    }
                    if (selectmax == 11)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chhemi_skycolor.hsv.Z += (MainGame.inputState.LeftStick.Y / 30);
                    }
                    if (selectmax == 13)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chhemi_groundcolor.hsv.Z += (MainGame.inputState.LeftStick.Y / 30);
                    }
                }
                if (selectshadowcolor == 1)
                {
                    if (selectmax == 2)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[0].arc -= (MainGame.inputState.LeftStick.Y * 5);
                    }
                    if (selectmax == 5)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[1].arc += (MainGame.inputState.LeftStick.Y * 5);
                    }
                    if (selectmax == 8)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[2].arc += (MainGame.inputState.LeftStick.Y * 5);
                    }
                    if (selectmax == 3)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[0].hsv.Z += (MainGame.inputState.LeftStick.Y / 30);
                    }
                    if (selectmax == 6)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[1].hsv.Z += (MainGame.inputState.LeftStick.Y / 30);
                    }
                    if (selectmax == 9)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[2].hsv.Z += (MainGame.inputState.LeftStick.Y / 30);
                    }
                    if (selectmax == 11)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bghemi_skycolor.hsv.Z += (MainGame.inputState.LeftStick.Y / 30);
                    }
                    if (selectmax == 13)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bghemi_groundcolor.hsv.Z += (MainGame.inputState.LeftStick.Y / 30);
                    }
                }
                if (selectshadowcolor == 2)
                {
                    if (selectmax == 4)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].dfoghsv.Z += (MainGame.inputState.LeftStick.Y / 30);
                    }
                    if (selectmax == 8)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].hfoghsv.Z += (MainGame.inputState.LeftStick.Y / 30);
                    }
                }
                
                // The shadow light's arc moves with the stick's Y sign, at the same rate as lights
                // 1 and 2.
                if (selectshadowcolor == 6 && selectmax == 2)
                {
                    MainGame.DebugMenu.dbd[sceneIndex][variantIndex].shlight.arc += (MainGame.inputState.LeftStick.Y * 5);
                }
            }

            // The left trigger lowers values and the right trigger raises them by the same
            // amounts. Hue moves by the trigger value divided by 50 per frame, fog distances by 20
            // times it, bloom values by the trigger divided by 50, and light distance by 5 times
            // it.
            if (MainGame.inputState.LeftTrigger > 0)
            {
                if (selectshadowcolor == 0)
                {
                    if (selectmax == 3)
                    {
                        // Hue (HSV X) drops by trigger/50 per frame, so a fully pulled trigger
                        // shifts it by 1 in 50 frames. The value is not wrapped into 0..1 here.
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[0].hsv.X -= (MainGame.inputState.LeftTrigger / 50);
                    }
                    if (selectmax == 6)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[1].hsv.X -= (MainGame.inputState.LeftTrigger / 50);
                    }
                    if (selectmax == 9)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[2].hsv.X -= (MainGame.inputState.LeftTrigger / 50);
                    }
                    if (selectmax == 11)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chhemi_skycolor.hsv.X -= (MainGame.inputState.LeftTrigger / 50); 
                    }
                    if (selectmax == 13)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chhemi_groundcolor.hsv.X -= (MainGame.inputState.LeftTrigger / 50);
                    }
                }
                if (selectshadowcolor == 1)
                {
                    if (selectmax == 3)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[0].hsv.X -= (MainGame.inputState.LeftTrigger / 50);
                    }
                    if (selectmax == 6)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[1].hsv.X -= (MainGame.inputState.LeftTrigger / 50);
                    }
                    if (selectmax == 9)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[2].hsv.X -= (MainGame.inputState.LeftTrigger / 50);
                    }
                    if (selectmax == 11)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bghemi_skycolor.hsv.X -= (MainGame.inputState.LeftTrigger / 50);
                    }
                    if (selectmax == 13)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bghemi_groundcolor.hsv.X -= (MainGame.inputState.LeftTrigger / 50);
                    }
                }
                if (selectshadowcolor == 2)
                {
                    if (selectmax == 2)
                    {
                        // Fog near and far move by 20 times the trigger value per frame; holding
                        // 1.0 for 10 frames takes 200 off dfog_near.
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].dfog_near -= (MainGame.inputState.LeftTrigger * 20);
                    }
                    if (selectmax == 3)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].dfog_far -= (MainGame.inputState.LeftTrigger * 20);
                    }
                    if (selectmax == 6)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].hfog_near -= (MainGame.inputState.LeftTrigger * 20);
                    }
                    if (selectmax == 7)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].hfog_far -= (MainGame.inputState.LeftTrigger * 20);
                    }
                    if (selectmax == 4)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].dfoghsv.X -= (MainGame.inputState.LeftTrigger / 50);
                    }
                    if (selectmax == 8)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].hfoghsv.X -= (MainGame.inputState.LeftTrigger / 50);
                    }
                }
                if (selectshadowcolor == 4)
                {
                    // Scene shifting needs two inputs: the left trigger held above 0 and B on its
                    // first frame call ShiftScene(-1). The right-trigger block pairs A with
                    // ShiftScene(1). A and B change the variant only on row 0, so row 1 has no
                    // conflict.
                    if (selectmax == 1 && MainGame.inputState.BFrames == 1)
                    {
                        MainGame.ShiftScene(-1);
                    }
                    if (selectmax == 2)
                    {
                        // Each bloom row changes its own setting by trigger/50 per frame, with no
                        // clamp here.
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].gBloomThreshold -= MainGame.inputState.LeftTrigger / 50;
                    }
                    if (selectmax == 3)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].gBlurAmount -= MainGame.inputState.LeftTrigger / 50;
                    }
                    if (selectmax == 4)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].gBloomIntensity -= MainGame.inputState.LeftTrigger / 50;
                    }
                    if (selectmax == 5)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].gBaseIntensity -= MainGame.inputState.LeftTrigger / 50;
                    }
                    if (selectmax == 6)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].gBloomSaturation -= MainGame.inputState.LeftTrigger / 50;
                    }
                    if (selectmax == 7)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].gBaseSaturation -= MainGame.inputState.LeftTrigger / 50;
                    }
                }
                if (selectshadowcolor == 6)
                {
                    if (selectmax == 2)
                    {
                        // lightDistance moves in proportion to the trigger, while the two rows
                        // below step by a fixed 5 per frame for any trigger value above 0.
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].lightDistance -= (MainGame.inputState.LeftTrigger * 5);
                    }
                    if (selectmax == 3)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].shadowMaxDepth -= 5;
                    }
                    if (selectmax == 4)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].shadowperspective -= 5;
                    }
                    // This check runs on every row of the shadow page and keeps shadowperspective
                    // at 1 or more. From 3, one more step gives -2, which is reset to 1.
                    if (MainGame.DebugMenu.dbd[sceneIndex][variantIndex].shadowperspective <= 0)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].shadowperspective = 1;
                    }
                }

            }
            // Mirror of the left-trigger block with the same rows, rates and pages, adding instead
            // of subtracting.
            if (MainGame.inputState.RightTrigger > 0)
            {
                if (selectshadowcolor == 0)
                {
                    if (selectmax == 3)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[0].hsv.X += (MainGame.inputState.RightTrigger / 50);
                    }
                    if (selectmax == 6)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[1].hsv.X += (MainGame.inputState.RightTrigger / 50);
                    }
                    if (selectmax == 9)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chlight[2].hsv.X += (MainGame.inputState.RightTrigger / 50);
                    }
                    if (selectmax == 11)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chhemi_skycolor.hsv.X += (MainGame.inputState.RightTrigger / 50);
                    }
                    if (selectmax == 13)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].chhemi_groundcolor.hsv.X += (MainGame.inputState.RightTrigger / 50);
                    }
                }
                if (selectshadowcolor == 1)
                {
                    if (selectmax == 3)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[0].hsv.X += (MainGame.inputState.RightTrigger / 50);
                    }
                    if (selectmax == 6)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[1].hsv.X += (MainGame.inputState.RightTrigger / 50);
                    }
                    if (selectmax == 9)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bglight[2].hsv.X += (MainGame.inputState.RightTrigger / 50);
                    }
                    if (selectmax == 11)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bghemi_skycolor.hsv.X += (MainGame.inputState.RightTrigger / 50);
                    }
                    if (selectmax == 13)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].bghemi_groundcolor.hsv.X += (MainGame.inputState.RightTrigger / 50);
                    }
                }
                if (selectshadowcolor == 2)
                {
                    if (selectmax == 2)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].dfog_near += (MainGame.inputState.RightTrigger * 20);
                    }
                    if (selectmax == 3)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].dfog_far += (MainGame.inputState.RightTrigger * 20);
                    }
                    if (selectmax == 6)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].hfog_near += (MainGame.inputState.RightTrigger * 20);
                    }
                    if (selectmax == 7)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].hfog_far += (MainGame.inputState.RightTrigger * 20);
                    }
                    if (selectmax == 4)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].dfoghsv.X += (MainGame.inputState.RightTrigger / 50);
                    }
                    if (selectmax == 8)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].hfoghsv.X += (MainGame.inputState.RightTrigger / 50);
                    }
                }
                if (selectshadowcolor == 4)
                {
                    if (selectmax == 1 && MainGame.inputState.AFrames == 1)
                    {
                        MainGame.ShiftScene(1);
                    }
                    if (selectmax == 2)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].gBloomThreshold += MainGame.inputState.RightTrigger / 50;
                    }
                    if (selectmax == 3)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].gBlurAmount += MainGame.inputState.RightTrigger / 50;
                    }
                    if (selectmax == 4)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].gBloomIntensity += MainGame.inputState.RightTrigger / 50;
                    }
                    if (selectmax == 5)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].gBaseIntensity += MainGame.inputState.RightTrigger / 50;
                    }
                    if (selectmax == 6)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].gBloomSaturation += MainGame.inputState.RightTrigger / 50;
                    }
                    if (selectmax == 7)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].gBaseSaturation += MainGame.inputState.RightTrigger / 50;
                    }
                }
                if (selectshadowcolor == 6)
                {
                    if (selectmax == 2)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].lightDistance += (MainGame.inputState.RightTrigger * 5);
                    }
                    if (selectmax == 3)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].shadowMaxDepth += 5;
                    }
                    if (selectmax == 4)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].shadowperspective += 5;
                    }
                    // Upper clamp for shadowperspective: from 178 one step gives 183, which is set
                    // to 179, so the value stays within 1..179 across both triggers.
                    if (MainGame.DebugMenu.dbd[sceneIndex][variantIndex].shadowperspective >= 180)
                    {
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].shadowperspective = 179;
                    }
                }
            }
            // The first frame of a left-trigger press opens the menu from page 8 row 3, and
            // rebuilds the stage from page 7.
            if (MainGame.inputState.LeftTriggerFrames == 1)
            {
                // Only the first frame of a left-trigger press counts, so holding the trigger
                // calls SaveDebugMenu once per press.
                if (selectshadowcolor == 8)
                {
                    if (selectmax == 3)
                    {
                        MainGame.SaveFiles.SaveDebugMenu();
                    }
                }
                // Unlike the save action, this fires on any cursor row of page 7. It uses the
                // StageNumber, AreaNumber and ModeNumber values as they stand after this frame's
                // shoulder edits.
                if (selectshadowcolor == 7)
                {
                    // Enemy bullets and targets are cleared, then one test target is spawned with
                    // the chosen stage, area and mode as its kind, move pattern and fire pattern.
                    MainGame.EnemyBullets.Reset();
                    MainGame.Spawner.ResetAll();
                    MainGame.Spawner.SpawnTarget(MainGame.StageNumber, MainGame.AreaNumber, MainGame.ModeNumber);
                }
            }

            // The tone page edits, samples and plots five-point curves for the current entry;
            // everything below runs each frame while this page is open.
            if (selectshadowcolor == 3)
            {
                if (selectmax == 1)
                {
                    // On row 1, X steps through the four curves and wraps 3 to 0, and Y steps
                    // through the five control points and wraps 4 to 0. Both act on the first
                    // pressed frame only.
                    if (MainGame.inputState.XFrames == 1)
                    {
                        toneChannel += 1;
                        if (toneChannel > 3)
                        {
                            toneChannel = 0;
                        }
                    }
                    if (MainGame.inputState.YFrames == 1)
                    {
                        toneIndex += 1;
                        if (toneIndex > 4)
                        {
                            toneIndex = 0;
                        }
                    }
                }
                // A 259x259 backdrop starts at (x+20, y+95). The plot below maps value 0 to y+350
                // and value 1 to y+95, so one unit is 255 px.
                debugmenusb.Draw(MainGame.whiteTexture, new Rectangle(x + 20, y + 95, 259, 259), new Color(0.0f, 0.0f, 0.0f, 0.2f));
                // The stick moves the chosen point by stick/100 per frame on any row of this page,
                // including row 0. On row 0, X and Y also switch the scene at the same time.
                // Points are not clamped to 0..1.
                switch (toneChannel)
                {
                    case 0:
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].tonefx[toneIndex] += MainGame.inputState.LeftStick.X / 100;
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].tonefy[toneIndex] += MainGame.inputState.LeftStick.Y / 100;
                        break;
                    case 1:
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].tonerx[toneIndex] += MainGame.inputState.LeftStick.X / 100;
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].tonery[toneIndex] += MainGame.inputState.LeftStick.Y / 100;
                        break;
                    case 2:
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].tonegx[toneIndex] += MainGame.inputState.LeftStick.X / 100;
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].tonegy[toneIndex] += MainGame.inputState.LeftStick.Y / 100;
                        break;
                    case 3:
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].tonebx[toneIndex] += MainGame.inputState.LeftStick.X / 100;
                        MainGame.DebugMenu.dbd[sceneIndex][variantIndex].toneby[toneIndex] += MainGame.inputState.LeftStick.Y / 100;
                        break;
                }
                // Each of the 256 columns samples every curve at t = i/255, running from 0 to 1,
                // through MainGame.EvaluateLagrange with the curve's x and y point arrays. The
                // samples are recomputed from the current points every frame.
                for (int i = 0; i < 256; i++)
                {
                    dec = 0;
                    dec = MainGame.EvaluateLagrange(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].tonefx, MainGame.DebugMenu.dbd[sceneIndex][variantIndex].tonefy, (float)i / 255.0f);
                    // The first curve is stored as its offset from the straight line y = t,
                    // shifted by 0.5. At i = 255 (t = 1), a curve value of 1 is stored as 0.5.
                    colors[i] = dec + 0.5f - ((float)i / 255.0f);

                    dec = MainGame.EvaluateLagrange(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].tonerx, MainGame.DebugMenu.dbd[sceneIndex][variantIndex].tonery, (float)i / 255.0f);
                    colors1[i] = dec;

                    dec = MainGame.EvaluateLagrange(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].tonegx, MainGame.DebugMenu.dbd[sceneIndex][variantIndex].tonegy, (float)i / 255.0f);
                    colors2[i] = dec;

                    dec = MainGame.EvaluateLagrange(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].tonebx, MainGame.DebugMenu.dbd[sceneIndex][variantIndex].toneby, (float)i / 255.0f);
                    colors3[i] = dec;
                }
                // One whiteTexture draw per column and curve: white for the first curve, then red,
                // green and blue, each at 60% opacity.
                for (int i = 0; i < 256; i++)
                {
                    // Adding back -0.5 + t undoes the encoding in colors, so the white plot shows
                    // the raw curve value. A stored 0.5 at i = 255 is drawn at y+95.
                    debugmenusb.Draw(MainGame.whiteTexture, new Vector2(i + 20 + x, 350 - ((colors[i] - 0.5f + ((float)i / 255.0f)) * 255) + y), new Color(1.0f, 1.0f, 1.0f, 0.6f));
                    debugmenusb.Draw(MainGame.whiteTexture, new Vector2(i + 20 + x, 350 - ((colors1[i]) * 255) + y), new Color(1.0f, 0.0f, 0.0f, 0.6f));
                    debugmenusb.Draw(MainGame.whiteTexture, new Vector2(i + 20 + x, 350 - ((colors2[i]) * 255) + y), new Color(0.0f, 1.0f, 0.0f, 0.6f));
                    debugmenusb.Draw(MainGame.whiteTexture, new Vector2(i + 20 + x, 350 - ((colors3[i]) * 255) + y), new Color(0.0f, 0.0f, 1.0f, 0.6f));
                }
                // Every control point of all four curves is drawn in a darker shade of its curve's
                // color, using the same 255-px mapping as the plot.
                for (int i = 0; i < 5; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        switch (j)
                        {
                            case 0:
                                debugmenusb.Draw(MainGame.whiteTexture, new Vector2(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].tonefx[i] * 255 + 20 + x, 350 - (MainGame.DebugMenu.dbd[sceneIndex][variantIndex].tonefy[i] * 255) + y), new Color(0.5f, 0.5f, 0.5f, 0.6f));
                                break;
                            case 1:
                                debugmenusb.Draw(MainGame.whiteTexture, new Vector2(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].tonerx[i] * 255 + 20 + x, 350 - (MainGame.DebugMenu.dbd[sceneIndex][variantIndex].tonery[i] * 255) + y), new Color(0.5f, 0.0f, 0.0f, 0.6f));
                                break;
                            case 2:
                                debugmenusb.Draw(MainGame.whiteTexture, new Vector2(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].tonegx[i] * 255 + 20 + x, 350 - (MainGame.DebugMenu.dbd[sceneIndex][variantIndex].tonegy[i] * 255) + y), new Color(0.0f, 0.5f, 0.0f, 0.6f));
                                break;
                            case 3:
                                debugmenusb.Draw(MainGame.whiteTexture, new Vector2(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].tonebx[i] * 255 + 20 + x, 350 - (MainGame.DebugMenu.dbd[sceneIndex][variantIndex].toneby[i] * 255) + y), new Color(0.0f, 0.0f, 0.5f, 0.6f));
                                break;
                        }
                    }
                }
                // The selected point of the active curve is drawn once more on top in yellow. Its
                // brightness follows sin(LoopCount*20°), so the pulse repeats every 18 LoopCount
                // steps.
                switch (toneChannel)
                {
                    case 0:
                        debugmenusb.Draw(MainGame.whiteTexture, new Vector2(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].tonefx[toneIndex] * 255 + 20 + x, 350 - (MainGame.DebugMenu.dbd[sceneIndex][variantIndex].tonefy[toneIndex] * 255) + y), new Color((float)Math.Sin(MathHelper.ToRadians(MainGame.LoopCount * 20)), (float)Math.Sin(MathHelper.ToRadians(MainGame.LoopCount * 20)), 0.0f, 0.8f));
                        break;
                    case 1:
                        debugmenusb.Draw(MainGame.whiteTexture, new Vector2(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].tonerx[toneIndex] * 255 + 20 + x, 350 - (MainGame.DebugMenu.dbd[sceneIndex][variantIndex].tonery[toneIndex] * 255) + y), new Color((float)Math.Sin(MathHelper.ToRadians(MainGame.LoopCount * 20)), (float)Math.Sin(MathHelper.ToRadians(MainGame.LoopCount * 20)), 0.0f, 0.8f));
                        break;
                    case 2:
                        debugmenusb.Draw(MainGame.whiteTexture, new Vector2(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].tonegx[toneIndex] * 255 + 20 + x, 350 - (MainGame.DebugMenu.dbd[sceneIndex][variantIndex].tonegy[toneIndex] * 255) + y), new Color((float)Math.Sin(MathHelper.ToRadians(MainGame.LoopCount * 20)), (float)Math.Sin(MathHelper.ToRadians(MainGame.LoopCount * 20)), 0.0f, 0.8f));
                        break;
                    case 3:
                        debugmenusb.Draw(MainGame.whiteTexture, new Vector2(MainGame.DebugMenu.dbd[sceneIndex][variantIndex].tonebx[toneIndex] * 255 + 20 + x, 350 - (MainGame.DebugMenu.dbd[sceneIndex][variantIndex].toneby[toneIndex] * 255) + y), new Color((float)Math.Sin(MathHelper.ToRadians(MainGame.LoopCount * 20)), (float)Math.Sin(MathHelper.ToRadians(MainGame.LoopCount * 20)), 0.0f, 0.8f));
                        break;
                }
            }


            // MainGame.DrawMode is set from the page every open frame: 1 on page 0, 2 on page 1, 3
            // on page 6 and 0 on every other page.
            if (selectshadowcolor == 0)
                MainGame.DrawMode = 1;
            else if (selectshadowcolor == 1)
                MainGame.DrawMode = 2;
            else if (selectshadowcolor == 6)
                MainGame.DrawMode = 3;
            else
                MainGame.DrawMode = 0;
            // The batch is ended before ApplyPreset, so nothing after this point draws through it.
            debugmenusb.End();
            // Called on every open frame after all edits and index changes, so it always receives
            // the scene and variant chosen this frame.
            MainGame.ApplyPreset(sceneIndex, variantIndex);
        }
    }
}
