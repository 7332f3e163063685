/*
 * Keeps the lighting and color state for a 3D scene: three key lights, three fill lights, a back
 * light and four scene colors, each held both as RGB and as HSV. InitializeScene sets the starting
 * colors and angles, derives every HSV value from its RGB, and builds a camera projection and view
 * from the back light. UpdateScene runs only while a countdown is live. It treats HSV as the
 * source, wrapping hues, converting them back to RGB and placing each light from its angles and
 * the camera distance, then rebuilds the shadow view and projection from the back light. RgbToHsv
 * and HsvToRgb are inverse conversions on 0..1 channels, and both pass alpha through unchanged.
 */
using System;
using Microsoft.Xna.Framework;
using _3DSTG;

public sealed class SceneLighting
{
    /// <summary>
    /// Each color is kept as RGB in color and HSV in hsv. While the countdown runs, UpdateScene
    /// rewrites color from hsv, so a change made to color alone is lost on the next refresh.
    /// </summary>
    public Colordata FogColor;
    public Colordata ShadowColor;
    public Colordata GridColor;
    public Colordata AxisColor;
    /// <summary>
    /// Set only in InitializeScene; UpdateScene leaves these two matrices alone.
    /// </summary>
    public Matrix ProjectionMatrix;
    public Matrix ViewMatrix;
    /// <summary>
    /// Rebuilt from the back light on every refresh step of UpdateScene.
    /// </summary>
    public Matrix ShadowView;
    public Matrix ShadowProjection;
    public float LightDistance;
    /// <summary>
    /// Number of UpdateScene calls left that still refresh colors, positions and shadow matrices;
    /// zero stops all refreshing.
    /// </summary>
    public int RefreshCountdown;
    public Vector2 Position2D;
    public Vector2 Scale2D;
    /// <summary>
    /// A light's pos is derived from arc (turn about X) and rot (turn about Y), both in degrees,
    /// and its color is derived from hsv.
    /// </summary>
    public Lightdata[] KeyLights = new Lightdata[3];
    public Lightdata[] FillLights = new Lightdata[3];
    public Lightdata BackLight;
    /// <summary>
    /// Fixed distance of the back light from the origin, unlike key and fill lights, whose distance
    /// follows the camera.
    /// </summary>
    public float LightRadius = 125f;
    public Vector4 KeyColor = new Vector4(1f, 0.8f, 0.5f, 1f);
    public Vector4 FillColor = new Vector4(0.2f, 0.2f, 0.2f, 1f);
    public Vector3 LightDirection = new Vector3(-10f, 10f, -10f);
    public float ViewDistance = 550f;
    /// <summary>
    /// Vertical field of view, in degrees, of the shadow projection.
    /// </summary>
    public float FieldOfView = 90f;
    public float ShadowNear = 200f;
    public float ShadowFar = 900f;
    public float Margin = 10f;
    public float Elevation = -30f;
    /// <summary>
    /// ColorA and ColorB are RGB; ColorC and ColorD hold their HSV forms, which UpdateScene
    /// converts back into ColorA and ColorB.
    /// </summary>
    public Vector4 ColorA = new Vector4(0.6f, 0.7f, 0.8f, 1f);
    public Vector4 ColorB = new Vector4(0.6f, 0.8f, 1f, 1f);
    public Vector4 ColorC = new Vector4(0.6f, 0.7f, 0.8f, 1f);
    public Vector4 ColorD = new Vector4(0.6f, 0.8f, 1f, 1f);

    public void InitializeScene()
    {
        // These positions only last until the first refresh, which replaces them with positions
        // built from arc and rot.
        KeyLights[0].pos = new Vector3(-10, 10f, -10);
        KeyLights[1].pos = new Vector3(10, -10f, 0f);
        KeyLights[2].pos = new Vector3(-10, -10f, 10);
        KeyLights[0].color = new Vector4(1, 0.9f, 0.8f, 1f);
        KeyLights[1].color = new Vector4(0.4f, 0.3f, 0.3f, 1f);
        KeyLights[2].color = new Vector4(0.3f, 0.4f, 0.5f, 1f);
        // The hsv values written here are overwritten from color by the conversions below, so only
        // the color literals decide the starting hues.
        KeyLights[0].hsv = new Vector4(1, 0.9f, 0.8f, 1f);
        KeyLights[1].hsv = new Vector4(0.4f, 0.5f, 0.3f, 1f);
        KeyLights[2].hsv = new Vector4(0.3f, 0.4f, 0.5f, 1f);
        KeyLights[0].rot = 0f;
        KeyLights[0].arc = 0f;
        KeyLights[1].rot = 180f;
        KeyLights[1].arc = 90f;
        KeyLights[2].rot = -120f;
        KeyLights[2].arc = 30f;
        FillLights[0].pos = new Vector3(-10, 10f, -10);
        FillLights[1].pos = new Vector3(10, -10f, 0f);
        FillLights[2].pos = new Vector3(-10, -10f, 10);
        FillLights[0].color = new Vector4(1, 0.9f, 0.8f, 1f);
        FillLights[1].color = new Vector4(0.4f, 0.5f, 0.3f, 1f);
        FillLights[2].color = new Vector4(0.3f, 0.4f, 0.5f, 1f);
        FillLights[0].hsv = new Vector4(1, 0.9f, 0.8f, 1f);
        FillLights[1].hsv = new Vector4(0.4f, 0.5f, 0.3f, 1f);
        FillLights[2].hsv = new Vector4(0.3f, 0.4f, 0.5f, 1f);
        FillLights[0].rot = 0f;
        FillLights[0].arc = -50f;
        FillLights[1].rot = 120f;
        FillLights[1].arc = 30f;
        FillLights[2].rot = -120f;
        FillLights[2].arc = 30f;
        BackLight.pos = new Vector3(-10, 10f, -10);
        // UpdateScene never converts the back light's hsv, so its color stays whatever is set here
        // or by other code.
        BackLight.color = new Vector4(0, 0, 0, 0);
        BackLight.hsv = new Vector4(0, 0, 0, 0);
        BackLight.rot = -7.5f;
        BackLight.arc = -15f;

        FogColor.color = new Vector4(0f, 0f, 0f, 1f);
        FogColor.hsv = new Vector4(0.21f, 0.2f, 0.2f, 1f);
        ShadowColor.color = new Vector4(0f, 0f, 0f, 1f);
        ShadowColor.hsv = new Vector4(0.2f, 0.2f, 0.2f, 1f);
        GridColor.color = new Vector4(0.21f, 0.2f, 0.2f, 1f);
        GridColor.hsv = new Vector4(0.21f, 0.2f, 0.2f, 1f);
        AxisColor.color = new Vector4(0.21f, 0.2f, 0.2f, 1f);
        AxisColor.hsv = new Vector4(0.21f, 0.2f, 0.2f, 1f);

        // For example, color (1, 0.9, 0.8) gives max 1, min 0.8 and delta 0.2, so hue 0.5/6 ≈
        // 0.083, saturation 0.2 and value 1.
        KeyLights[0].hsv = RgbToHsv(KeyLights[0].color);
        KeyLights[1].hsv = RgbToHsv(KeyLights[1].color);
        KeyLights[2].hsv = RgbToHsv(KeyLights[2].color);
        FillLights[0].hsv = RgbToHsv(FillLights[0].color);
        FillLights[1].hsv = RgbToHsv(FillLights[1].color);
        FillLights[2].hsv = RgbToHsv(FillLights[2].color);
        FogColor.hsv = RgbToHsv(FogColor.color);
        ShadowColor.hsv = RgbToHsv(ShadowColor.color);
        GridColor.hsv = RgbToHsv(GridColor.color);
        AxisColor.hsv = RgbToHsv(AxisColor.color);
        // ColorA (0.6, 0.7, 0.8) is blue-led: hue (4 - 0.5)/6 ≈ 0.583, saturation 0.25, value 0.8.
        ColorC = RgbToHsv(ColorA);
        ColorD = RgbToHsv(ColorB);
        // 80 degree vertical view, square aspect, near plane 0.5, far plane 500.
        ProjectionMatrix = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(80f), 1f, 0.5f, 500f);
        // BackLight.pos still holds its literal (-10, 10, -10) here, because UpdateScene has not
        // yet moved it.
        ViewMatrix = Matrix.CreateLookAt(BackLight.pos, Vector3.Zero, Vector3.Up);
    }
    public void UpdateScene()
    {
        // While any of these conditions holds, the countdown is pinned at 20, so refreshing goes
        // on for 20 more calls after the last condition clears.
        if (MainGame.LoopCount < 20 || MainGame.Bombs < 20 || MainGame.IsDebugMenuOpen == true)
        {
            RefreshCountdown = 20;
        }
        if (0 < RefreshCountdown)
        {
            RefreshCountdown--;
            // Each hue is wrapped by a single step: 1.3 becomes 0.3 and -0.2 becomes 0.8, but 2.5
            // only drops to 1.5. Exactly 1 is left as is, and HsvToRgb treats it as 0.
            if (KeyLights[0].hsv.X > 1f)
            {
                KeyLights[0].hsv.X -= 1f;
            }
            if (KeyLights[0].hsv.X < 0f)
            {
                KeyLights[0].hsv.X += 1f;
            }
            if (KeyLights[1].hsv.X > 1f)
            {
                KeyLights[1].hsv.X -= 1f;
            }
            if (KeyLights[1].hsv.X < 0f)
            {
                KeyLights[1].hsv.X += 1f;
            }
            if (KeyLights[2].hsv.X > 1f)
            {
                KeyLights[2].hsv.X -= 1f;
            }
            if (KeyLights[2].hsv.X < 0f)
            {
                KeyLights[2].hsv.X += 1f;
            }
            if (FillLights[0].hsv.X > 1f)
            {
                FillLights[0].hsv.X -= 1f;
            }
            if (FillLights[0].hsv.X < 0f)
            {
                FillLights[0].hsv.X += 1f;
            }
            if (FillLights[1].hsv.X > 1f)
            {
                FillLights[1].hsv.X -= 1f;
            }
            if (FillLights[1].hsv.X < 0f)
            {
                FillLights[1].hsv.X += 1f;
            }
            if (FillLights[2].hsv.X > 1f)
            {
                FillLights[2].hsv.X -= 1f;
            }
            if (FillLights[2].hsv.X < 0f)
            {
                FillLights[2].hsv.X += 1f;
            }
            if (FogColor.hsv.X > 1f)
            {
                FogColor.hsv.X -= 1f;
            }
            if (FogColor.hsv.X < 0f)
            {
                FogColor.hsv.X += 1f;
            }
            if (ShadowColor.hsv.X > 1f)
            {
                ShadowColor.hsv.X -= 1f;
            }
            if (ShadowColor.hsv.X < 0f)
            {
                ShadowColor.hsv.X += 1f;
            }
            if (GridColor.hsv.X > 1f)
            {
                GridColor.hsv.X -= 1f;
            }
            if (GridColor.hsv.X < 0f)
            {
                GridColor.hsv.X += 1f;
            }
            if (AxisColor.hsv.X > 1f)
            {
                AxisColor.hsv.X -= 1f;
            }
            if (AxisColor.hsv.X < 0f)
            {
                AxisColor.hsv.X += 1f;
            }

            // HSV is the source of truth during a refresh; each RGB color is recomputed from it.
            KeyLights[0].color = HsvToRgb(KeyLights[0].hsv);
            KeyLights[1].color = HsvToRgb(KeyLights[1].hsv);
            KeyLights[2].color = HsvToRgb(KeyLights[2].hsv);
            FillLights[0].color = HsvToRgb(FillLights[0].hsv);
            FillLights[1].color = HsvToRgb(FillLights[1].hsv);
            FillLights[2].color = HsvToRgb(FillLights[2].hsv);
            FogColor.color = HsvToRgb(FogColor.hsv);
            ShadowColor.color = HsvToRgb(ShadowColor.hsv);
            GridColor.color = HsvToRgb(GridColor.hsv);
            AxisColor.color = HsvToRgb(AxisColor.hsv);
            ColorA = HsvToRgb(ColorC);
            ColorB = HsvToRgb(ColorD);
            // Every key and fill light sits at one fifth of the camera's position-to-target distance from
            // the origin. For example, a distance of 500 puts each light 100 units out.
            LightDistance = Vector3.Distance(MainGame.Camera.CameraPosition, MainGame.Camera.CameraTarget);
            Vector3 posm;
            // XNA multiplies row vectors, so unit Z is first tilted about X by arc, then turned
            // about Y by rot. Pure rotations keep it unit length. With arc 0 and rot 0 it stays
            // (0, 0, 1); with arc 90 it becomes (0, -1, 0), so the light sits straight below the
            // origin whatever rot is.
            posm = Vector3.TransformNormal(Vector3.UnitZ, Matrix.CreateRotationX(MathHelper.ToRadians(KeyLights[0].arc)) * Matrix.CreateRotationY(MathHelper.ToRadians(KeyLights[0].rot)));
            KeyLights[0].pos = posm * LightDistance / 5f;
            posm = Vector3.TransformNormal(Vector3.UnitZ, Matrix.CreateRotationX(MathHelper.ToRadians(KeyLights[1].arc)) * Matrix.CreateRotationY(MathHelper.ToRadians(KeyLights[1].rot)));
            KeyLights[1].pos = posm * LightDistance / 5f;
            posm = Vector3.TransformNormal(Vector3.UnitZ, Matrix.CreateRotationX(MathHelper.ToRadians(KeyLights[2].arc)) * Matrix.CreateRotationY(MathHelper.ToRadians(KeyLights[2].rot)));
            KeyLights[2].pos = posm * LightDistance / 5f;
            posm = Vector3.TransformNormal(Vector3.UnitZ, Matrix.CreateRotationX(MathHelper.ToRadians(FillLights[0].arc)) * Matrix.CreateRotationY(MathHelper.ToRadians(FillLights[0].rot)));
            FillLights[0].pos = posm * LightDistance / 5f;
            posm = Vector3.TransformNormal(Vector3.UnitZ, Matrix.CreateRotationX(MathHelper.ToRadians(FillLights[1].arc)) * Matrix.CreateRotationY(MathHelper.ToRadians(FillLights[1].rot)));
            FillLights[1].pos = posm * LightDistance / 5f;
            posm = Vector3.TransformNormal(Vector3.UnitZ, Matrix.CreateRotationX(MathHelper.ToRadians(FillLights[2].arc)) * Matrix.CreateRotationY(MathHelper.ToRadians(FillLights[2].rot)));
            FillLights[2].pos = posm * LightDistance / 5f;



            // The back light is not scaled by camera distance. With arc -15 and rot -7.5 the
            // direction is about (-0.126, 0.259, 0.958), putting the light near (-15.8, 32.4,
            // 119.7).
            posm = Vector3.TransformNormal(Vector3.UnitZ, Matrix.CreateRotationX(MathHelper.ToRadians(BackLight.arc)) * Matrix.CreateRotationY(MathHelper.ToRadians(BackLight.rot)));
            BackLight.pos = posm * LightRadius;
            // Square aspect, with near and far planes fixed at 150 and 650.
            ShadowProjection = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(FieldOfView), 1f, 150f, 650f);
            // The shadow camera looks from the back light at the origin with +Y as up.
            ShadowView = Matrix.CreateLookAt(BackLight.pos, Vector3.Zero, new Vector3(0f, 1f, 0f));
        }
    }
    public Vector4 RgbToHsv(Vector4 n)
    {
        Vector4 m = new Vector4(0f, 0f, 0f, 0f);
        // Value is the largest channel, and saturation is the spread relative to it.
        float MAX = Math.Max(n.X, Math.Max(n.Y, n.Z));
        float MIN = Math.Min(n.X, Math.Min(n.Y, n.Z));
        float DLT = MAX - MIN;
        m.Z = MAX;
        // For black, MAX is 0, so saturation is set to 0 rather than dividing by zero.
        if (MAX != 0)
        {
            m.Y = DLT / MAX;
        }
        else
        {
            m.Y = 0;
        }
        // Greys have no hue, so it is set to 0.
        if (DLT == 0)
        {
            m.X = 0;
        }
        else if (n.X == MAX)
        {
            // Offsets 0, 2 and 4 pick the red, green or blue sector, and dividing by 6 turns the
            // sector count into a fraction of a full turn.
            m.X = (n.Y - n.Z) / DLT;
        }
        else if (n.Y == MAX)
        {
            m.X = 2 + ((n.Z - n.X) / DLT);
        }
        else
        {
            m.X = 4 + ((n.X - n.Y) / DLT);
        }
        m.X /= 6;

        // A red-led color whose blue exceeds its green gives a negative hue: (1, 0, 0.5) gives
        // -0.5/6 ≈ -0.083, which wraps to ≈ 0.917.
        if (m.X < 0)
        {
            m.X += 1f;
        }
        if (1 <= m.X)
        {
            m.X -= 1f;
        }
        m.W = n.W;
        return m;
    }
    public Vector4 HsvToRgb(Vector4 n)
    {
        Vector4 m = new Vector4(0f, 0f, 0f, 0f);
        float f, p, q, t, V;
        // Zero saturation gives grey, with every channel equal to the value.
        if (n.Y == 0)
        {
            m.X = m.Y = m.Z = n.Z;
        }
        else
        {
            // A hue of exactly 1 is taken as 0, so the floor below stays within sectors 0 to 5.
            if (1 <= n.X)
            {
                n.X -= 1f;
            }
            n.X *= 6;
            f = (float)Math.Floor(n.X);
            p = (n.X - f);
            // q is the lowest channel, t falls across the sector and V rises across it. n.Z, not
            // V, is the value.
            q = n.Z * (1f - n.Y);
            t = n.Z * (1f - (n.Y * p));
            V = n.Z * (1f - (n.Y * (1f - p)));
            // Each sector fixes which channel is highest. For hue 0.583, saturation 0.25 and value
            // 0.8: n.X is 3.5, f is 3, p is 0.5, q is 0.6 and t is 0.7, which gives (0.6, 0.7,
            // 0.8) back.
            if (f < 1f)
            {
                m.X = n.Z;
                m.Y = V;
                m.Z = q;
            }
            else if (f < 2f)
            {
                m.X = t;
                m.Y = n.Z;
                m.Z = q;
            }
            else if (f < 3f)
            {
                m.X = q;
                m.Y = n.Z;
                m.Z = V;
            }
            else if (f < 4f)
            {
                m.X = q;
                m.Y = t;
                m.Z = n.Z;
            }
            else if (f < 5f)
            {
                m.X = V;
                m.Y = q;
                m.Z = n.Z;
            }
            else
            {
                // Sector 5 also takes any hue still at 1 or above after the single wrap.
                m.X = n.Z;
                m.Y = q;
                m.Z = t;
            }
        }
        // Alpha passes through unchanged.
        m.W = n.W;
        return m;
    }
}
