using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using _3DSTG;

public sealed partial class GameFlowComponent : DrawableGameComponent
{
    /// <summary>
    /// Draws horizontal text only. A vertical call, or any direction other than 1 or -1, draws
    /// nothing.
    /// </summary>
    public void DrawGlyphs(int sheet, char[] text, Vector2 position, int spacing, Vector2 scale, Color color, int direction, bool vertical)
    {
        // The requested scale is halved before drawing, so a scale of 1.5 draws a 64-pixel cell at
        // 48 pixels wide.
        scale *= 0.5f;
        if (!vertical)
        {
            if (direction == 1)
            {
                // Shorter strings are pushed right by 8 pixels per character below 15. A
                // 5-character name starts 80 pixels right of position.X, and a 15-character name
                // gets no shift.
                float indent = (15 - text.Length) * 8;
                for (int index = 0; index < text.Length; index++)
                {
                    // The glyph cell is the character code minus 32, read from the 16-column grid
                    // of 64-pixel cells built in LoadContent. For example, 'A' (65) maps to cell
                    // 33, which is column 1, row 2, at source (64, 128). The origin (0, 64)
                    // anchors each glyph at its bottom-left corner, so position.Y is the baseline.
                    this.spriteBatch.Draw(this.GlyphSheets[sheet], new Vector2(position.X + index * spacing + indent, position.Y), new Rectangle?(new Rectangle((int)this.GlyphOffsets[text[index] - 32].X, (int)this.GlyphOffsets[text[index] - 32].Y, 64, 64)), color, 0f, new Vector2(0f, 64f), scale, SpriteEffects.None, 0f);
                }
            }
            else if (direction == -1)
            {
                // With direction -1 the text is right-aligned and ends at position.X. The first
                // character goes at X - Length * spacing. For 3 characters with spacing 28, they
                // land at.
                for (int index = text.Length; index > 0; index--)
                {
                    this.spriteBatch.Draw(this.GlyphSheets[sheet], new Vector2(position.X - index * spacing, position.Y), new Rectangle?(new Rectangle((int)this.GlyphOffsets[text[text.Length - index] - 32].X, (int)this.GlyphOffsets[text[text.Length - index] - 32].Y, 64, 64)), color, 0f, new Vector2(0f, 64f), scale, SpriteEffects.None, 0f);
                }
            }
        }
    }

    /// <summary>
    /// General glyph writer. Direction 1 runs forward from the position and -1 ends at the
    /// position. When vertical, 2 and -2 run with the opposite rotation. Any other direction draws
    /// nothing.
    /// </summary>
    public void DrawGlyphRun(int sheet, char[] text, Vector2 position, int spacing, Vector2 scale, Color color, int direction, bool vertical)
    {
        scale *= 0.5f;
        if (!vertical)
        {
            if (direction == 1)
            {
                for (int index = 0; index < text.Length; index++)
                {
                    this.spriteBatch.Draw(this.GlyphSheets[sheet], new Vector2(position.X + index * spacing, position.Y), new Rectangle?(new Rectangle((int)this.GlyphOffsets[text[index] - 32].X, (int)this.GlyphOffsets[text[index] - 32].Y, 64, 64)), color, 0f, new Vector2(0f, 64f), scale, SpriteEffects.None, 0f);
                }
            }
            else if (direction == -1)
            {
                for (int index = text.Length; index > 0; index--)
                {
                    this.spriteBatch.Draw(this.GlyphSheets[sheet], new Vector2(position.X - index * spacing, position.Y), new Rectangle?(new Rectangle((int)this.GlyphOffsets[text[text.Length - index] - 32].X, (int)this.GlyphOffsets[text[text.Length - index] - 32].Y, 64, 64)), color, 0f, new Vector2(0f, 64f), scale, SpriteEffects.None, 0f);
                }
            }
        }
        else
        {
            if (direction == 1)
            {
                for (int index = 0; index < text.Length; index++)
                {
                    // Vertical glyphs take a 32-pixel source cell from the same 64-pixel grid
                    // offsets and are rotated 90 degrees, so each character advances downward by
                    // spacing.
                    this.spriteBatch.Draw(this.GlyphSheets[sheet], new Vector2(position.X, position.Y + index * spacing), new Rectangle?(new Rectangle((int)this.GlyphOffsets[text[index] - 32].X, (int)this.GlyphOffsets[text[index] - 32].Y, 32, 32)), color, MathHelper.ToRadians(90f), new Vector2(0f, 32f), scale, SpriteEffects.None, 0f);
                }
                return;
            }
            if (direction == -1)
            {
                for (int index = text.Length; index > 0; index--)
                {
                    this.spriteBatch.Draw(this.GlyphSheets[sheet], new Vector2(position.X, position.Y - index * spacing), new Rectangle?(new Rectangle((int)this.GlyphOffsets[text[text.Length - index] - 32].X, (int)this.GlyphOffsets[text[text.Length - index] - 32].Y, 32, 32)), color, MathHelper.ToRadians(90f), new Vector2(0f, 32f), scale, SpriteEffects.None, 0f);
                }
                return;
            }
            if (direction == 2)
            {
                for (int index = 0; index < text.Length; index++)
                {
                    // Rotated -90 degrees, so the characters read upward, and each next character
                    // sits spacing pixels higher.
                    this.spriteBatch.Draw(this.GlyphSheets[sheet], new Vector2(position.X, position.Y - index * spacing), new Rectangle?(new Rectangle((int)this.GlyphOffsets[text[index] - 32].X, (int)this.GlyphOffsets[text[index] - 32].Y, 32, 32)), color, MathHelper.ToRadians(-90f), new Vector2(0f, 32f), scale, SpriteEffects.None, 0f);
                }
                return;
            }
            if (direction == -2)
            {
                for (int index = text.Length; index > 0; index--)
                {
                    this.spriteBatch.Draw(this.GlyphSheets[sheet], new Vector2(position.X, position.Y + index * spacing), new Rectangle?(new Rectangle((int)this.GlyphOffsets[text[text.Length - index] - 32].X, (int)this.GlyphOffsets[text[text.Length - index] - 32].Y, 32, 32)), color, MathHelper.ToRadians(-90f), new Vector2(0f, 32f), scale, SpriteEffects.None, 0f);
                }
            }
        }
    }

    /// <summary>
    /// String form of DrawGlyphRun, drawn into this component's batch.
    /// </summary>
    public void DrawGlyphText(int sheet, string text, Vector2 position, int spacing, Vector2 scale, Color color, int direction, bool vertical)
    {
        this.DrawGlyphRun(sheet, text.ToCharArray(), position, spacing, scale, color, direction, vertical);
    }

    /// <summary>
    /// Right-aligned horizontal text in which the last two characters are nudged 8 pixels right.
    /// Only vertical == false with direction -1 draws anything.
    /// </summary>
    public void DrawGlyphsTail(int sheet, char[] text, Vector2 position, int spacing, Vector2 scale, Color color, int direction, bool vertical)
    {
        scale *= 0.5f;
        int offset = 0;
        if (!vertical && direction == -1)
        {
            for (int index = text.Length; index > 0; index--)
            {
                offset = 0;
                // Index counts down to 1, so index 2 and 1 are the final two characters of the
                // text.
                if (index <= 2)
                {
                    offset = 8;
                }
                this.spriteBatch.Draw(this.GlyphSheets[sheet], new Vector2(position.X - index * spacing + offset, position.Y), new Rectangle?(new Rectangle((int)this.GlyphOffsets[text[text.Length - index] - 32].X, (int)this.GlyphOffsets[text[text.Length - index] - 32].Y, 64, 64)), color, 0f, new Vector2(0f, 64f), scale, SpriteEffects.None, 0f);
            }
        }
    }

    /// <summary>
    /// Same layout as DrawGlyphsTail, but it draws into the caller's batch, which must already be
    /// between Begin and End.
    /// </summary>
    public void DrawGlyphsOn(int sheet, char[] text, Vector2 position, int spacing, Vector2 scale, Color color, int direction, bool vertical, SpriteBatch batch)
    {
        scale *= 0.5f;
        int offset = 0;
        if (!vertical && direction == -1)
        {
            for (int index = text.Length; index > 0; index--)
            {
                offset = 0;
                if (index <= 2)
                {
                    offset = 8;
                }
                batch.Draw(this.GlyphSheets[sheet], new Vector2(position.X - index * spacing + offset, position.Y), new Rectangle?(new Rectangle((int)this.GlyphOffsets[text[text.Length - index] - 32].X, (int)this.GlyphOffsets[text[text.Length - index] - 32].Y, 64, 64)), color, 0f, new Vector2(0f, 64f), scale, SpriteEffects.None, 0f);
            }
        }
    }

    /// <summary>
    /// String form of the horizontal writer that draws into the caller's batch. Every character
    /// must have a code of at least 32 to index the glyph table.
    /// </summary>
    public void DrawText(int sheet, string text, Vector2 position, int spacing, Vector2 scale, Color color, int direction, bool vertical, SpriteBatch batch)
    {
        // The characters are kept in the TextBuffer field, so each call overwrites what the
        // previous call left there.
        this.TextBuffer = text.ToCharArray();
        scale *= 0.5f;
        if (!vertical)
        {
            if (direction == 1)
            {
                for (int index = 0; index < this.TextBuffer.Length; index++)
                {
                    batch.Draw(this.GlyphSheets[sheet], new Vector2(position.X + index * spacing, position.Y), new Rectangle?(new Rectangle((int)this.GlyphOffsets[this.TextBuffer[index] - 32].X, (int)this.GlyphOffsets[this.TextBuffer[index] - 32].Y, 64, 64)), color, 0f, new Vector2(0f, 64f), scale, SpriteEffects.None, 0f);
                }
            }
            else if (direction == -1)
            {
                for (int index = this.TextBuffer.Length; index > 0; index--)
                {
                    batch.Draw(this.GlyphSheets[sheet], new Vector2(position.X - index * spacing, position.Y), new Rectangle?(new Rectangle((int)this.GlyphOffsets[this.TextBuffer[this.TextBuffer.Length - index] - 32].X, (int)this.GlyphOffsets[this.TextBuffer[this.TextBuffer.Length - index] - 32].Y, 64, 64)), color, 0f, new Vector2(0f, 64f), scale, SpriteEffects.None, 0f);
                }
            }
        }
    }

    /// <summary>
    /// Renders the ranking board into sceneTargetDepthA. BoardKind picks the short (0) or endless
    /// (1) board, and Offset picks local (0) or global (1). LeftBound is the vertical scroll and
    /// moves every row together.
    /// </summary>
    public void RenderScoreboard()
    {
        if (MainGame.CurrentMode != MainGame.GameMode.Ranking)
        {
            return;
        }
        // When the scroll has not moved, the Gap countdown has run out and a global board is
        // showing, the target from the previous frame is kept instead of being redrawn.
        if (this.LastScroll == this.LeftBound && this.Gap <= 0 && this.Offset != 0)
        {
            return;
        }
        base.GraphicsDevice.SetRenderTarget(0, MainGame.sceneTargetDepthA);
        // The current depth buffer is saved before the main one is swapped in. The end of this
        // method restores it after unbinding the render target, and both steps must stay paired.
        MainGame.depthBufferAux = base.GraphicsDevice.DepthStencilBuffer;
        base.GraphicsDevice.DepthStencilBuffer = MainGame.depthBufferMain;
        base.GraphicsDevice.Clear(new Color(0, 0, 0, 0));
        this.spriteBatch.Begin();
        // Three stacked copies of a 1024-pixel background, shifted by the scroll modulo 1024, keep
        // the screen covered at any scroll. With LeftBound -1500 the remainder is -476, so the
        // copies start at -730, 294 and 1318.
        this.spriteBatch.Draw(MainGame.gradientTexture, new Vector2(0f, this.LeftBound % 1024f - 1024f + 770f), Color.Gray);
        this.spriteBatch.Draw(MainGame.gradientTexture, new Vector2(0f, this.LeftBound % 1024f + 770f), Color.Gray);
        this.spriteBatch.Draw(MainGame.gradientTexture, new Vector2(0f, this.LeftBound % 1024f + 1024f + 770f), Color.Gray);
        Vector2 infoScale = new Vector2(0.5f, 1.4f);
        if (this.BoardKind == 0)
        {
            if (this.Offset == 0)
            {
                if (MainGame.Save.scorelist_short_local.Count == 0)
                {
                    this.DrawGlyphRun(0, this.EmptyLocalText, new Vector2((float)(this.NameX - 250), (float)(150 + (int)this.LeftBound)), 30, new Vector2(1.5f, 2f), this.CurrentColor, 1, false);
                }
                for (int row = 0; row < MainGame.Save.scorelist_short_local.Count; row++)
                {
                    // Only the newest local entry is highlighted.
                    if (row == MainGame.ShortLocalIndex)
                    {
                        // The alpha pulses between 0.6 and 1.0, completing one cycle every 36
                        // steps of LoopCount.
                        this.CurrentColor = new Color(150f, 255f, 200f, (float)Math.Sin(MathHelper.ToRadians(MainGame.LoopCount * 10f)) * 0.2f + 0.8f);
                    }
                    else
                    {
                        this.CurrentColor = this.NormalColor;
                    }
                    // The rank label is drawn twice, the second copy 1 pixel right and down, which
                    // thickens the text. Rows are 70 pixels apart, and row n shows rank label
                    // textLinesB[n + 1].
                    this.DrawGlyphRun(2, MainGame.textLinesB[row + 1], new Vector2((float)this.RankX, (float)(this.RankY + row * 70 + (int)this.LeftBound)), 21, new Vector2(1.2f, 2.8f), this.CurrentColor, -1, false);
                    this.DrawGlyphRun(2, MainGame.textLinesB[row + 1], new Vector2((float)(this.RankX + 1), (float)(1 + this.RankY + row * 70 + (int)this.LeftBound)), 21, new Vector2(1.2f, 2.8f), this.CurrentColor, -1, false);
                    this.DrawGlyphs(0, MainGame.Save.scorelist_short_local[row].score.ToString().ToCharArray(), new Vector2((float)this.ScoreX, (float)(this.ScoreY + row * 70 + (int)this.LeftBound)), 28, new Vector2(1.5f, 2.6f), this.CurrentColor, -1, false);
                    this.DrawGlyphs(0, MainGame.Save.scorelist_short_local[row].gamertag.ToCharArray(), new Vector2((float)this.NameX, (float)(this.NameY + row * 70 + (int)this.LeftBound)), 18, new Vector2(0.8f, 2f), this.CurrentColor, 1, false);
                    this.DrawGlyphText(0, MainGame.Save.scorelist_short_local[row].info, new Vector2((float)this.InfoX, (float)(135 + row * 70 + (int)this.LeftBound)), 10, infoScale, this.CurrentColor, 1, false);
                }
            }
            if (this.Offset == 1)
            {
                this.CurrentColor = this.NormalColor;
                if (!this.HasStarted)
                {
                    if (MainGame.Save.scorelist_short_global.Count == 0)
                    {
                        this.DrawGlyphRun(0, this.EmptyLocalText, new Vector2((float)(this.NameX - 250), (float)(150 + (int)this.LeftBound)), 30, new Vector2(1.5f, 2f), this.CurrentColor, 1, false);
                    }
                    for (int row = 0; row < MainGame.Save.scorelist_short_global.Count; row++)
                    {
                        // Only rows near the visible window are drawn. With LeftBound -700, that
                        // is rows 12 through 31.
                        if ((float)row < -this.LeftBound / 70f + 22f && (float)row > -this.LeftBound / 70f + 1f)
                        {
                            this.DrawGlyphRun(2, MainGame.textLinesB[row + 1], new Vector2((float)this.RankX, (float)(this.RankY + row * 70 + (int)this.LeftBound)), 21, new Vector2(1.2f, 2.8f), this.CurrentColor, -1, false);
                            this.DrawGlyphRun(2, MainGame.textLinesB[row + 1], new Vector2((float)(this.RankX + 1), (float)(1 + this.RankY + row * 70 + (int)this.LeftBound)), 21, new Vector2(1.2f, 2.8f), this.CurrentColor, -1, false);
                            this.DrawGlyphs(0, MainGame.Save.scorelist_short_global[row].score.ToString().ToCharArray(), new Vector2((float)this.ScoreX, (float)(this.ScoreY + row * 70 + (int)this.LeftBound)), 28, new Vector2(1.5f, 2.6f), this.CurrentColor, -1, false);
                            this.DrawGlyphs(0, MainGame.Save.scorelist_short_global[row].gamertag.ToCharArray(), new Vector2((float)this.NameX, (float)(this.NameY + row * 70 + (int)this.LeftBound)), 18, new Vector2(0.8f, 2f), this.CurrentColor, 1, false);
                            this.DrawGlyphRun(0, MainGame.Save.scorelist_short_global[row].info.ToCharArray(), new Vector2((float)this.InfoX, (float)(135 + row * 70 + (int)this.LeftBound)), 10, infoScale, this.CurrentColor, 1, false);
                        }
                    }
                    // Clearing the flag makes the player filter rebuild the next time filtering is
                    // switched on, so the match list is never reused from an earlier view.
                    this.HasFilterCache = false;
                }
                else
                {
                    int count = 0;
                    // Scrolling is clamped so the last filtered row cannot move above the screen.
                    // With 20 matches, LeftBound stops at -490.
                    if (this.LeftBound < (float)(-(float)this.FilteredCount * 70 + 910))
                    {
                        this.LeftBound = (float)(-(float)this.FilteredCount * 70 + 910);
                    }
                    // The match list is built on one frame and drawn from the next frame on, so
                    // the first filtered frame shows only the background.
                    if (!this.HasFilterCache)
                    {
                        for (int entry = 0; entry < MainGame.Save.scorelist_short_global.Count; entry++)
                        {
                            // Every entry is compared against each current player's name. An entry
                            // whose gamertag equals two players' names is added twice. Matches past
                            // FilteredIndices' 101 slots are dropped.
                            for (int player = 0; player < MainGame.CommandLineCount; player++)
                            {
                                if (count < this.FilteredIndices.Length && MainGame.Save.scorelist_short_global[entry].gamertag == MainGame.commandLineArgs[player])
                                {
                                    this.FilteredIndices[count] = entry;
                                    count++;
                                }
                            }
                        }
                        this.FilteredCount = count;
                        this.HasFilterCache = true;
                    }
                    else
                    {
                        // Filtered rows show only the rank label of the original entry, packed
                        // into consecutive 70-pixel rows.
                        for (int row = 0; row < this.FilteredCount; row++)
                        {
                            this.DrawGlyphRun(2, MainGame.textLinesB[this.FilteredIndices[row] + 1], new Vector2((float)this.RankX, (float)(this.RankY + row * 70 + (int)this.LeftBound)), 21, new Vector2(1.2f, 2.8f), this.CurrentColor, -1, false);
                            this.DrawGlyphRun(2, MainGame.textLinesB[this.FilteredIndices[row] + 1], new Vector2((float)(this.RankX + 1), (float)(1 + this.RankY + row * 70 + (int)this.LeftBound)), 21, new Vector2(1.2f, 2.8f), this.CurrentColor, -1, false);
                        }
                        if (this.FilteredCount == 0)
                        {
                            this.DrawGlyphRun(0, this.EmptyGlobalText, new Vector2((float)(this.NameX - 250), (float)(150 + (int)this.LeftBound)), 30, new Vector2(1.5f, 2f), this.CurrentColor, 1, false);
                        }
                    }
                }
            }
        }
        if (this.BoardKind == 1)
        {
            if (this.Offset == 0)
            {
                if (MainGame.Save.scorelist_infinite_local.Count == 0)
                {
                    this.DrawGlyphRun(0, this.EmptyLocalText, new Vector2((float)(this.NameX - 250), (float)(150 + (int)this.LeftBound)), 30, new Vector2(1.5f, 2f), this.CurrentColor, 1, false);
                }
                for (int row = 0; row < MainGame.Save.scorelist_infinite_local.Count; row++)
                {
                    if (row == MainGame.InfiniteLocalIndex)
                    {
                        this.CurrentColor = new Color(150f, 255f, 200f, (float)Math.Sin(MathHelper.ToRadians(MainGame.LoopCount * 10f)) * 0.2f + 0.8f);
                    }
                    else
                    {
                        this.CurrentColor = this.NormalColor;
                    }
                    this.DrawGlyphRun(2, MainGame.textLinesB[row + 1], new Vector2((float)this.RankX, (float)(this.RankY + row * 70 + (int)this.LeftBound)), 21, new Vector2(1.2f, 2.8f), this.CurrentColor, -1, false);
                    this.DrawGlyphRun(2, MainGame.textLinesB[row + 1], new Vector2((float)(this.RankX + 1), (float)(1 + this.RankY + row * 70 + (int)this.LeftBound)), 21, new Vector2(1.2f, 2.8f), this.CurrentColor, -1, false);
                    this.DrawGlyphs(0, MainGame.Save.scorelist_infinite_local[row].score.ToString().ToCharArray(), new Vector2((float)this.ScoreX, (float)(this.ScoreY + row * 70 + (int)this.LeftBound)), 28, new Vector2(1.5f, 2.6f), this.CurrentColor, -1, false);
                    this.DrawGlyphs(0, MainGame.Save.scorelist_infinite_local[row].gamertag.ToCharArray(), new Vector2((float)this.NameX, (float)(this.NameY + row * 70 + (int)this.LeftBound)), 18, new Vector2(0.8f, 2f), this.CurrentColor, 1, false);
                    this.DrawGlyphRun(0, MainGame.Save.scorelist_infinite_local[row].info.ToCharArray(), new Vector2((float)this.InfoX, (float)(135 + row * 70 + (int)this.LeftBound)), 10, infoScale, this.CurrentColor, 1, false);
                }
            }
            if (this.Offset == 1)
            {
                this.CurrentColor = this.NormalColor;
                if (MainGame.Save.scorelist_infinite_global.Count == 0)
                {
                    this.DrawGlyphRun(0, this.EmptyLocalText, new Vector2((float)(this.NameX - 250), (float)(150 + (int)this.LeftBound)), 30, new Vector2(1.5f, 2f), this.CurrentColor, 1, false);
                }
                if (!this.HasStarted)
                {
                    for (int row = 0; row < MainGame.Save.scorelist_infinite_global.Count; row++)
                    {
                        // The endless global board uses a wider window than the short board. With
                        // LeftBound -700 it draws rows 11 through 39.
                        if ((float)row < -this.LeftBound / 70f + 30f && (float)row > -this.LeftBound / 70f + 0f)
                        {
                            this.DrawGlyphRun(2, MainGame.textLinesB[row + 1], new Vector2((float)this.RankX, (float)(this.RankY + row * 70 + (int)this.LeftBound)), 21, new Vector2(1.2f, 2.8f), this.CurrentColor, -1, false);
                            this.DrawGlyphRun(2, MainGame.textLinesB[row + 1], new Vector2((float)(this.RankX + 1), (float)(1 + this.RankY + row * 70 + (int)this.LeftBound)), 21, new Vector2(1.2f, 2.8f), this.CurrentColor, -1, false);
                            this.DrawGlyphs(0, MainGame.Save.scorelist_infinite_global[row].score.ToString().ToCharArray(), new Vector2((float)this.ScoreX, (float)(this.ScoreY + row * 70 + (int)this.LeftBound)), 28, new Vector2(1.5f, 2.6f), this.CurrentColor, -1, false);
                            this.DrawGlyphs(0, MainGame.Save.scorelist_infinite_global[row].gamertag.ToCharArray(), new Vector2((float)this.NameX, (float)(this.NameY + row * 70 + (int)this.LeftBound)), 18, new Vector2(0.8f, 2f), this.CurrentColor, 1, false);
                            this.DrawGlyphRun(0, MainGame.Save.scorelist_infinite_global[row].info.ToCharArray(), new Vector2((float)this.InfoX, (float)(135 + row * 70 + (int)this.LeftBound)), 10, infoScale, this.CurrentColor, 1, false);
                        }
                    }
                    this.HasFilterCache = false;
                }
                else
                {
                    int count = 0;
                    if (this.LeftBound < (float)(-(float)this.FilteredCount * 70 + 910))
                    {
                        this.LeftBound = (float)(-(float)this.FilteredCount * 70 + 910);
                    }
                    if (!this.HasFilterCache)
                    {
                        for (int entry = 0; entry < MainGame.Save.scorelist_infinite_global.Count; entry++)
                        {
                            for (int player = 0; player < MainGame.CommandLineCount; player++)
                            {
                                if (count < this.FilteredIndices.Length && MainGame.Save.scorelist_infinite_global[entry].gamertag == MainGame.commandLineArgs[player])
                                {
                                    this.FilteredIndices[count] = entry;
                                    count++;
                                }
                            }
                        }
                        this.FilteredCount = count;
                        this.HasFilterCache = true;
                    }
                    else
                    {
                        for (int row = 0; row < this.FilteredCount; row++)
                        {
                            this.DrawGlyphRun(2, MainGame.textLinesB[this.FilteredIndices[row] + 1], new Vector2((float)this.RankX, (float)(this.RankY + row * 70 + (int)this.LeftBound)), 21, new Vector2(1.2f, 2.8f), this.CurrentColor, -1, false);
                            this.DrawGlyphRun(2, MainGame.textLinesB[this.FilteredIndices[row] + 1], new Vector2((float)(this.RankX + 1), (float)(1 + this.RankY + row * 70 + (int)this.LeftBound)), 21, new Vector2(1.2f, 2.8f), this.CurrentColor, -1, false);
                        }
                        if (this.FilteredCount == 0)
                        {
                            this.DrawGlyphRun(0, this.EmptyGlobalText, new Vector2((float)(this.NameX - 250), (float)(150 + (int)this.LeftBound)), 30, new Vector2(1.5f, 2f), this.CurrentColor, 1, false);
                        }
                    }
                }
            }
        }
        // A translucent strip along the bottom edge is drawn over the rows after all of them, so
        // it stays on top.
        this.spriteBatch.Draw(MainGame.overlayTexture, new Rectangle(0, 989, 1024, 70), new Color(1f, 1f, 1f, 0.6f));
        this.spriteBatch.End();
        // Unbinding the target before restoring the depth buffer puts the device back in the state
        // it had on entry.
        base.GraphicsDevice.SetRenderTarget(0, null);
        base.GraphicsDevice.DepthStencilBuffer = MainGame.depthBufferAux;
        // Gap counts down once per full redraw. The early exit above only applies once it is zero
        // or below.
        this.Gap--;
    }

    protected override void LoadContent()
    {
        this.BonusPanel = default(BonusTracker);
        this.CurrentView = default(MenuSlot);
        this.spriteBatch = new SpriteBatch(base.GraphicsDevice);
        this.HeaderTexture = base.Game.Content.Load<Texture2D>(StringTable.GetString(-1576648669));
        this.ButtonTexture = base.Game.Content.Load<Texture2D>(StringTable.GetString(-1576648645));
        this.LogoTexture = base.Game.Content.Load<Texture2D>(StringTable.GetString(-1576648623));
        this.FrameTexture = base.Game.Content.Load<Texture2D>(StringTable.GetString(-1576648600));
        this.ScrollbarTexture = base.Game.Content.Load<Texture2D>(StringTable.GetString(-1576648567));
        this.GlowTexture = base.Game.Content.Load<Texture2D>(StringTable.GetString(-1576648532));
        this.SelectorTexture = base.Game.Content.Load<Texture2D>(StringTable.GetString(-1576648499));
        this.ScrollTexture = base.Game.Content.Load<Texture2D>(StringTable.GetString(-1576648472));
        this.RankTextures = new Texture2D[6];
        for (int rank = 1; rank < 7; rank++)
        {
            // Rank textures are loaded from one base name followed by the digits 1 through 6 and
            // stored at indices 0 through 5.
            this.RankTextures[rank - 1] = base.Game.Content.Load<Texture2D>(StringTable.GetString(-1576648443) + rank);
        }
        this.DigitTextures = new Texture2D[21];
        this.BannerTexture = base.Game.Content.Load<Texture2D>(StringTable.GetString(-1576648410));
        this.GlyphSheets = new Texture2D[3];
        this.GlyphSheets[0] = base.Game.Content.Load<Texture2D>(StringTable.GetString(-1576648388));
        this.GlyphSheets[1] = base.Game.Content.Load<Texture2D>(StringTable.GetString(-1576648364));
        this.GlyphSheets[2] = base.Game.Content.Load<Texture2D>(StringTable.GetString(-1576648340));
        // Only the first 96 entries are filled (16 columns by 6 rows of 64 pixels), covering
        // character codes 32 through 127. Entries 96 through 99 stay at (0, 0), the first cell, so
        // codes 128 through 131 draw the same glyph as code 32.
        this.GlyphOffsets = new Vector2[100];
        int cell = 0;
        for (int row = 0; row < 6; row++)
        {
            for (int column = 0; column < 16; column++)
            {
                this.GlyphOffsets[cell].X = (float)(column * 64);
                this.GlyphOffsets[cell].Y = (float)(row * 64);
                cell++;
            }
        }
        this.FilteredIndices = new int[101];
        for (int index = 0; index < 101; index++)
        {
            this.FilteredIndices[index] = 0;
        }
        // Seven columns by three rows of 128-pixel cells, giving 21 offsets in row-major order.
        // Cell 8 is at (128, 128).
        this.CellOffsets = new Vector2[21];
        cell = 0;
        for (int row = 0; row < 3; row++)
        {
            for (int column = 0; column < 7; column++)
            {
                this.CellOffsets[cell].X = (float)(column * 128);
                this.CellOffsets[cell].Y = (float)(row * 128);
                cell++;
            }
        }
        this.GlyphSizes = new int[10];
        for (int index = 0; index < 10; index++)
        {
            this.GlyphSizes[index] = 0;
        }
    }
}
