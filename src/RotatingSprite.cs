/*
 * Moves and draws one sprite that steers toward a target direction. Each Update turns Angle toward
 * PrimaryTarget and TargetAngle toward SecondaryTarget, thrusts only while the sprite faces
 * PrimaryTarget, damps the velocity and keeps the sprite on screen. Draw renders the shared static
 * texture rotated by Angle around its centre. Targets are treated as Y-up vectors, while Position
 * is in Y-down screen space.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using _3DSTG;

public sealed class RotatingSprite
{
    public Vector2 Position;

    public Vector2 Velocity;

    public float Angle;

    public float TargetAngle;

    public Vector2 PrimaryTarget;

    public Vector2 SecondaryTarget;

    private Texture2D texture;

    /// <summary>
    /// The sprite image every instance draws. Nothing assigns it.
    /// </summary>
    public static Texture2D レーザーモデル;

    private Vector2 screenSize;

    public RotatingSprite(int index, ContentManager content, int width, int height)
    {
        // Lays instances out in rows of five, using integer division: with width 800 and index 7,
        // X = 200 + 2*800/8 = 400, and the row is 7/5 = 1.
        Position.X = width / 4 + index % 5 * width / 8;
        Position.Y = height / 4 + index / 5 * height / 5;
        Angle = -1.57079637f;
        TargetAngle = -1.57079637f;
        // The texture reference is copied here, so the static レーザーモデル must be set before an
        // instance is created, or Draw fails when it reads the Width.
        texture = レーザーモデル;
        screenSize = new Vector2((float)width, (float)height);
    }

    public void Update()
    {
        Angle = TurnToward(Angle, PrimaryTarget, 0.01f);
        TargetAngle = TurnToward(TargetAngle, SecondaryTarget, 0.03f);
        Vector2 forv = new Vector2((float)Math.Cos(Angle), (float)Math.Sin(Angle));
        Vector2 vector = new Vector2(PrimaryTarget.X, -PrimaryTarget.Y);
        float num = Vector2.Dot(forv, vector);
        // Thrust applies only within 90 degrees of the target and grows with the square of the dot
        // product: a dot of 2 adds 0.3*4 = 1.2 along the forward vector.
        if( num > 0f )
        {
            Velocity += forv * num * num * 0.3f;
        }
        Position += Velocity;
        Velocity *= 0.9f;
        Position = Vector2.Clamp(Position, Vector2.Zero, screenSize);
    }

    private static float TurnToward(float angle, Vector2 v, float maxAdjust)
    {
        if( v == Vector2.Zero )
        {
            return angle;
        }
        float x = (float)Math.Atan2( -v.Y, v.X );
        float num = angle - x;
        // Wraps the difference into -pi..pi so the turn takes the shorter way; a difference of 5
        // becomes about -1.28.
        while( num > 3.14159274f )
        {
            num -= 6.28318548f;
        }
        while( num < -3.14159274f )
        {
            num += 6.28318548f;
        }
        // The step is proportional to the remaining error, so turning slows as it closes: factor
        // 0.01 with 1 radian left moves 0.01, and Math.Min prevents overshoot.
        maxAdjust *= Math.Abs( num );
        if( num < 0f )
        {
            return angle + Math.Min( maxAdjust, -num );
        }
        return angle - Math.Min( maxAdjust, num );
    }

    public void Draw(SpriteBatch spriteBatch)
    {
        Vector2 vector = new Vector2((float)(texture.Width / 2), (float)(texture.Height / 2));
        spriteBatch.Draw( texture, Position, default(Rectangle?), Color.White, Angle, vector, 1f, SpriteEffects.None, 0f);
    }
}
