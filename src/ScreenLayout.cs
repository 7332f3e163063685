/*
 * Places a rectangle or size on screen from anchor flags and percentage offsets, then pushes it
 * back inside a safe area. The constructors take the full and safe rectangles separately, one
 * rectangle for both, or a viewport with its title-safe area. The Vector2 overload wraps the size
 * in a rectangle at the origin and passes it to the Rectangle overload.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using _3DSTG; 

public struct ScreenLayout
{
    public Rectangle ScreenBounds;
    public Rectangle SafeBounds;

    public ScreenLayout(Rectangle fullScreen, Rectangle titleSafe)
    {
        this.ScreenBounds = fullScreen;
        this.SafeBounds = titleSafe;
    }

    public ScreenLayout(Rectangle screenArea)
        : this(screenArea, screenArea)
    {
    }

    public ScreenLayout(Viewport viewport)
    {
        this.ScreenBounds = new Rectangle(viewport.X, viewport.Y, viewport.Width, viewport.Height);
        this.SafeBounds = viewport.TitleSafeArea;
    }

    public Vector2 Align(Vector2 size, float horizPercent, float vertPercent, Anchor positions)
    {
        // The casts truncate toward zero, so a size of 100.7 by 40.2 is placed as 100 by 40. The
        // returned position is the clamped top-left corner.
        Rectangle size2 = new Rectangle(0, 0, (int)size.X, (int)size.Y);
        size2 = this.Align(size2, horizPercent, vertPercent, positions);
        return new Vector2(size2.X, size2.Y);
    }

    /// <summary>
    /// Each axis takes the first matching flag, in the order left or top, then right or bottom,
    /// then center. With no flag for an axis, that coordinate stays as passed in. Example on a
    /// 1280-wide screen at X 0 with a 200-wide rectangle and horizPercent 0.1: right gives 1152 -
    /// 200 = 952, and center gives 540 + 128 = 668.
    /// </summary>
    public Rectangle Align(Rectangle size, float horizPercent, float vertPercent, Anchor anchor)
    {   
        //0b1        これがX軸左位置 
        if ((anchor & Anchor.XBasisLEFT) != Anchor.UNDEFINED)
        {
            size.X = ScreenBounds.X + (int)(ScreenBounds.Width * horizPercent);
        }
        //0b10       これがX軸右位置
        else if ((anchor & Anchor.XBasisRIGHT) != Anchor.UNDEFINED)
        {
            size.X = ScreenBounds.X +(int)(ScreenBounds.Width * (1f - horizPercent)) - size.Width;
        }
        //0b100      これがX軸センター位置
        else if ((anchor & Anchor.XBasisCENTER) != Anchor.UNDEFINED)
        {
            size.X = ScreenBounds.X + (ScreenBounds.Width - size.Width)/2 + (int)(horizPercent * ScreenBounds.Width);
        }

        //0b1000     これがY軸上位置
        if ((anchor & Anchor.YBasisTOP) != Anchor.UNDEFINED)
        {
            size.Y = ScreenBounds.Y + (int)(ScreenBounds.Height * vertPercent);
        }
        //0b10000    これがY軸下位置
        else if ((anchor & Anchor.YBasisBOTTOM) != Anchor.UNDEFINED)
        {
            size.Y = ScreenBounds.Y + (int)(ScreenBounds.Height * (1f - vertPercent)) - size.Height;
        }
        //0b100000   これがY軸センター位置
        else if ((anchor & Anchor.YBasisCENTER) != Anchor.UNDEFINED)
        {
            size.Y = ScreenBounds.Y + (ScreenBounds.Height - size.Height) / 2 + (int)(vertPercent * ScreenBounds.Height);
        }

        // The right and bottom checks run after the left and top ones. A rectangle larger than the
        // safe area therefore ends up flush with the safe area's right or bottom edge and sticks
        // out past its left or top.
        if (size.Left < SafeBounds.Left) { size.X = SafeBounds.Left; }
        if (size.Right > SafeBounds.Right) { size.X = SafeBounds.Right - size.Width; }
        if (size.Top < SafeBounds.Top) { size.Y = SafeBounds.Top; }
        if (size.Bottom > SafeBounds.Bottom) { size.Y = SafeBounds.Bottom - size.Height; }
        return size;
    }
}
