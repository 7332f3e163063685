/*
 * Post-processes the frame in the back buffer and defines a holder of fixed lookup tables. In an
 * allowed game mode, Draw applies a camera effect, extracts bright areas into a half-size target,
 * blurs them horizontally then vertically by ping-ponging two half-size targets, and combines the
 * blur with the camera-effect image onto the screen. An overlay is then multiplied on, and in
 * multi-screen mode each frame is also stored in a 60-slot ring of small targets, 25 of which are
 * tiled over the screen. The result is copied into MainGame.sceneTargetMain, and LoadContent must
 * run before Draw.
 */
using System;
using Microsoft.Xna.Framework;

/// <summary>
/// Fills three public tables in its constructor and has nothing else; callers index them by
/// position, so the order of rows and entries below is what gives each value its place.
/// </summary>
public sealed class BannedWordList
{
    /// <summary>
    /// Eight rows of three ints, read as WaveCounts[row, column] with column 0 to 2.
    /// </summary>
    public int[,] WaveCounts;

    /// <summary>
    /// Thirteen rows of three ints, indexed the same way as WaveCounts.
    /// </summary>
    public int[,] WaveStats;

    /// <summary>
    /// Thirty-four strings fetched from StringTable at construction, valid at indices 0 to 33.
    /// </summary>
    public string[] LookupKeys;

    public BannedWordList()
    {
        this.LookupKeys = new string[]
        {
            StringTable.GetString(-1576635386),
            StringTable.GetString(-1576635373),
            StringTable.GetString(-1576635364),
            StringTable.GetString(-1576635352),
            StringTable.GetString(-1576635340),
            StringTable.GetString(-1576635322),
            StringTable.GetString(-1576635312),
            StringTable.GetString(-1576635299),
            StringTable.GetString(-1576635282),
            StringTable.GetString(-1576635272),
            StringTable.GetString(-1576635254),
            StringTable.GetString(-1576635241),
            StringTable.GetString(-1576635232),
            StringTable.GetString(-1576635220),
            StringTable.GetString(-1576635208),
            StringTable.GetString(-1576635195),
            StringTable.GetString(-1576635178),
            StringTable.GetString(-1576635165),
            StringTable.GetString(-1576635156),
            StringTable.GetString(-1576635137),
            StringTable.GetString(-1576635121),
            StringTable.GetString(-1576635111),
            StringTable.GetString(-1576635100),
            StringTable.GetString(-1576635088),
            StringTable.GetString(-1576635076),
            StringTable.GetString(-1576635061),
            StringTable.GetString(-1576635050),
            StringTable.GetString(-1576635037),
            StringTable.GetString(-1576635026),
            StringTable.GetString(-1576635014),
            StringTable.GetString(-1576635001),
            StringTable.GetString(-1576634992),
            StringTable.GetString(-1576634979),
            StringTable.GetString(-1576634961)
        };
        // Rows 0 to 2 are identical, rows 3 to 6 are identical, and row 7 differs from them only
        // in its middle column.
        this.WaveCounts = new int[,]
        {
            {
                10,
                5,
                50
            },
            {
                10,
                5,
                50
            },
            {
                10,
                5,
                50
            },
            {
                100,
                30,
                70
            },
            {
                100,
                30,
                70
            },
            {
                100,
                30,
                70
            },
            {
                100,
                30,
                70
            },
            {
                100,
                250,
                70
            }
        };
        // Rows 11 and 12 are identical; column 1 of rows 6 to 10 holds values from 200000 up,
        // against at most 3500 in rows 1 to 5.
        this.WaveStats = new int[,]
        {
            {
                10,
                50,
                50
            },
            {
                4500,
                1500,
                120
            },
            {
                5500,
                2000,
                140
            },
            {
                7000,
                2400,
                230
            },
            {
                7500,
                2800,
                230
            },
            {
                8000,
                3500,
                230
            },
            {
                1800,
                200000,
                120
            },
            {
                2200,
                220000,
                140
            },
            {
                2800,
                240000,
                230
            },
            {
                3300,
                260000,
                230
            },
            {
                3800,
                300000,
                230
            },
            {
                100,
                50,
                70
            },
            {
                100,
                50,
                70
            }
        };
    }
}

public sealed partial class SceneSelector : Microsoft.Xna.Framework.DrawableGameComponent
{
    /// <summary>
    /// The bloom stages in pipeline order; DrawQuad compares them with &gt;=.
    /// </summary>
    public enum BloomPass
    {
        /// <summary>
        /// Values run 0 to 4; with pass at PreBloom, for example, DrawQuad applies the effect for
        /// CameraEffect and PreBloom but draws the later blur and combine stages with the plain
        /// texture.
        /// </summary>
        CameraEffect,
        PreBloom,
        BlurredHorizontally,
        BlurredBothWays,
        FinalResult
    }

    private Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch;

    private Microsoft.Xna.Framework.Graphics.Effect bloomExtractEffect;

    private Microsoft.Xna.Framework.Graphics.Effect bloomCombineEffect;

    private Microsoft.Xna.Framework.Graphics.Effect gaussianBlurEffect;

    private Microsoft.Xna.Framework.Graphics.Effect cameraEffect;

    /// <summary>
    /// Receives the back buffer at the start of Draw as the camera-effect source, and again at the
    /// end for the copy into sceneTargetMain.
    /// </summary>
    private Microsoft.Xna.Framework.Graphics.ResolveTexture2D resolveTarget;

    private Microsoft.Xna.Framework.Graphics.Texture2D sceneTexture;

    /// <summary>
    /// Full-size output of the camera effect; it is both the source for bloom extraction and the
    /// base image bound to texture slot 1 for the combine.
    /// </summary>
    private Microsoft.Xna.Framework.Graphics.RenderTarget2D sceneTarget;

    /// <summary>
    /// Used in turn with halfTargetB: A gets the extracted bright areas, B the horizontal blur, and
    /// A again the blur in both directions, which the combine reads.
    /// </summary>
    private Microsoft.Xna.Framework.Graphics.RenderTarget2D halfTargetA;

    private Microsoft.Xna.Framework.Graphics.RenderTarget2D halfTargetB;

    /// <summary>
    /// Top-left corners of 60 cells of 256 by 144, five per row, laid out by LoadContent.
    /// </summary>
    private Microsoft.Xna.Framework.Vector2[] tilePositions;

    private Microsoft.Xna.Framework.Vector2[] orderedTilePositions;

    private Microsoft.Xna.Framework.Graphics.EffectParameter weightsParameter;

    private Microsoft.Xna.Framework.Graphics.EffectParameter offsetsParameter;

    /// <summary>
    /// Eighteen slots; SetBlurParameters writes 1 + 2 × (count / 2) of them for the effect's weight
    /// count, so that count may be at most 17.
    /// </summary>
    private float[] sampleWeights;

    private Microsoft.Xna.Framework.Vector2[] sampleOffsets;

    /// <summary>
    /// A permutation of 0 to 24 that starts as the identity and is changed by swaps in
    /// ShuffleTiles, so it stays a permutation.
    /// </summary>
    private int[] tileOrder;

    /// <summary>
    /// Starts as ParticlePreset.Presets[0]. Draw assigns six fields through GetSettings, which
    /// compiles only if ParticlePreset is a reference type, so those writes change the instance
    /// held here, which is the shared preset entry unless SetSettings has replaced it.
    /// </summary>
    private ParticlePreset settings;

    private SceneSelector.BloomPass pass;

    /// <summary>
    /// Static, so the 60 small targets are shared by every SceneSelector; LoadContent creates each
    /// at 256 by 144 and Draw fills the slot at MainGame.TrailIndex.
    /// </summary>
    public static Microsoft.Xna.Framework.Graphics.RenderTarget2D[] TrailTargets = new Microsoft.Xna.Framework.Graphics.RenderTarget2D[60];

    /// <summary>
    /// Passing null throws ArgumentNullException. pass starts at FinalResult, the highest stage, so
    /// every stage in Draw applies its effect until SetPass lowers it.
    /// </summary>
    public SceneSelector(Microsoft.Xna.Framework.Game game) : base(game)
    {
        if (game == null)
        {
            throw new System.ArgumentNullException(StringTable.GetString(-1576636042));
        }
        this.pass = SceneSelector.BloomPass.FinalResult;
        this.tilePositions = new Microsoft.Xna.Framework.Vector2[60];
        this.orderedTilePositions = new Microsoft.Xna.Framework.Vector2[60];
        this.sampleWeights = new float[18];
        this.sampleOffsets = new Microsoft.Xna.Framework.Vector2[18];
        this.tileOrder = new int[25];
        this.settings = ParticlePreset.Presets[0];
    }

    public ParticlePreset GetSettings()
    {
        return this.settings;
    }

    public void SetSettings(ParticlePreset value)
    {
        this.settings = value;
    }

    public SceneSelector.BloomPass GetPass()
    {
        return this.pass;
    }

    public void SetPass(SceneSelector.BloomPass value)
    {
        this.pass = value;
    }

    /// <summary>
    /// The full-size targets match the back buffer and the two blur targets use integer halves, so
    /// 1280 by 720 gives 640 by 360 and an odd width of 1281 gives 640.
    /// </summary>
    protected override void LoadContent()
    {
        this.spriteBatch = new Microsoft.Xna.Framework.Graphics.SpriteBatch(this.GraphicsDevice);
        this.bloomExtractEffect = base.Game.Content.Load<Microsoft.Xna.Framework.Graphics.Effect>(StringTable.GetString(-1576636035));
        this.bloomCombineEffect = base.Game.Content.Load<Microsoft.Xna.Framework.Graphics.Effect>(StringTable.GetString(-1576636008));
        this.gaussianBlurEffect = base.Game.Content.Load<Microsoft.Xna.Framework.Graphics.Effect>(StringTable.GetString(-1576635977));
        this.cameraEffect = base.Game.Content.Load<Microsoft.Xna.Framework.Graphics.Effect>(StringTable.GetString(-1576635950));
        Microsoft.Xna.Framework.Graphics.PresentationParameters presentationParameters = this.GraphicsDevice.PresentationParameters;
        int width = presentationParameters.BackBufferWidth;
        int height = presentationParameters.BackBufferHeight;
        Microsoft.Xna.Framework.Graphics.SurfaceFormat backBufferFormat = presentationParameters.BackBufferFormat;
        this.resolveTarget = new Microsoft.Xna.Framework.Graphics.ResolveTexture2D(this.GraphicsDevice, width, height, 1, backBufferFormat);
        this.sceneTexture = new Microsoft.Xna.Framework.Graphics.Texture2D(this.GraphicsDevice, width, height);
        this.sceneTarget = new Microsoft.Xna.Framework.Graphics.RenderTarget2D(this.GraphicsDevice, width, height, 1, backBufferFormat, _3DSTG.MainGame.multiSampleMode, 0);
        width /= 2;
        height /= 2;
        this.halfTargetA = new Microsoft.Xna.Framework.Graphics.RenderTarget2D(this.GraphicsDevice, width, height, 1, backBufferFormat, _3DSTG.MainGame.multiSampleMode, 0);
        this.halfTargetB = new Microsoft.Xna.Framework.Graphics.RenderTarget2D(this.GraphicsDevice, width, height, 1, backBufferFormat, _3DSTG.MainGame.multiSampleMode, 0);
        for (int i = 0; i < 60; i++)
        {
            SceneSelector.TrailTargets[i] = new Microsoft.Xna.Framework.Graphics.RenderTarget2D(this.GraphicsDevice, 256, 144, 1, backBufferFormat, _3DSTG.MainGame.multiSampleMode, 0);
        }
        // The 60 cells fill 12 rows reaching Y = 1584, well below a 720-high screen; the first 25,
        // rows 0 to 4, cover exactly 1280 by 720 and are the cells Draw places tiles in.
        int num2 = 0;
        int num3 = -1;
        int num4 = 0;
        do
        {
            // num3 starts at -1 and steps on every fifth index, so it equals num2 / 5; index 7,
            // for example, lands in column 2, row 1, at (512, 144).
            if (num2 % 5 == 0)
            {
                num3++;
            }
            num4 = num2 % 5;
            this.tilePositions[num2].X = (float)(num4 * 256);
            this.tilePositions[num2].Y = (float)(num3 * 144);
            num2++;
        }
        while (num2 < 60);
        // Identity order, so before any shuffle tile n goes to cell n.
        for (int j = 0; j < 25; j++)
        {
            this.tileOrder[j] = j;
        }
    }

    protected override void UnloadContent()
    {
        this.resolveTarget.Dispose();
        this.halfTargetA.Dispose();
        this.halfTargetB.Dispose();
    }

    /// <summary>
    /// Runs after the scene has been drawn to the back buffer; in any game mode outside the nine
    /// listed it does nothing, leaving the back buffer as it was.
    /// </summary>
    public override void Draw(Microsoft.Xna.Framework.GameTime gameTime)
    {
        if (_3DSTG.MainGame.CurrentMode == _3DSTG.MainGame.GameMode.Playing || _3DSTG.MainGame.CurrentMode == _3DSTG.MainGame.GameMode.Title || _3DSTG.MainGame.CurrentMode == _3DSTG.MainGame.GameMode.Menu || _3DSTG.MainGame.CurrentMode == _3DSTG.MainGame.GameMode.Result || _3DSTG.MainGame.CurrentMode == _3DSTG.MainGame.GameMode.Replay || _3DSTG.MainGame.CurrentMode == _3DSTG.MainGame.GameMode.Tutorial || _3DSTG.MainGame.CurrentMode == _3DSTG.MainGame.GameMode.Ranking || _3DSTG.MainGame.CurrentMode == _3DSTG.MainGame.GameMode.Credits || _3DSTG.MainGame.CurrentMode == _3DSTG.MainGame.GameMode.Option)
        {
            // Copies six MainGame values into the settings each frame: Spread feeds bloom
            // extraction, Duration sets the blur spread in ComputeGaussian, and the other four
            // feed the combine effect, so values set on the preset directly are overwritten here.
            this.GetSettings().Spread = _3DSTG.MainGame.CurrentBloomThreshold;
            this.GetSettings().Duration = _3DSTG.MainGame.CurrentBlurAmount;
            this.GetSettings().Width = _3DSTG.MainGame.CurrentBloomIntensity;
            this.GetSettings().Height = _3DSTG.MainGame.CurrentBaseIntensity;
            this.GetSettings().Opacity = _3DSTG.MainGame.CurrentBloomSaturation;
            this.GetSettings().Brightness = _3DSTG.MainGame.CurrentBaseSaturation;
            // Captures the frame drawn so far as the source texture for the camera-effect pass
            // below.
            this.GraphicsDevice.ResolveBackBuffer(this.resolveTarget);
            // LoopCount is scaled down by ten, so a LoopCount of 25 passes 2.5.
            this.cameraEffect.Parameters[StringTable.GetString(-1576635926)].SetValue((float)_3DSTG.MainGame.LoopCount / 10f);
            this.cameraEffect.Parameters[StringTable.GetString(-1576635920)].SetValue(_3DSTG.MainGame.ScreenTarget.GetTexture());
            // Until LoopCount passes 10 this parameter is not set here and keeps whatever value it
            // held before.
            if (_3DSTG.MainGame.LoopCount > 10)
            {
                this.cameraEffect.Parameters[StringTable.GetString(-1576635902)].SetValue(_3DSTG.MainGame.sceneTargetDepthB.GetTexture());
            }
            // Flash takes priority over fade and negative mode, and both flash and fade require
            // camerafx above zero. Flash strength is ShakeFrames * 0.7 * CameraScale * camerafx,
            // so 10 frames at strength 1 and camerafx 1 gives 7.
            if (_3DSTG.MainGame.Camera.ShakeFrames > 0 && _3DSTG.MainGame.Save.camerafx > 0.0)
            {
                this.cameraEffect.Parameters[StringTable.GetString(-1576635882)].SetValue((float)_3DSTG.MainGame.Camera.ShakeFrames * 0.7f * _3DSTG.MainGame.Camera.CameraScale * _3DSTG.MainGame.Save.camerafx);
                this.cameraEffect.Parameters[StringTable.GetString(-1576635866)].SetValue(new Microsoft.Xna.Framework.Vector2(_3DSTG.MainGame.Camera.ZoomLevel, _3DSTG.MainGame.Camera.FovBlend));
                this.cameraEffect.Parameters[StringTable.GetString(-1576635854)].SetValue(_3DSTG.MainGame.Camera.SmoothFactor);
                if (!_3DSTG.MainGame.MultiScreen)
                {
                    this.cameraEffect.CurrentTechnique = this.cameraEffect.Techniques[StringTable.GetString(-1576635842)];
                }
                else
                {
                    this.cameraEffect.CurrentTechnique = this.cameraEffect.Techniques[StringTable.GetString(-1576635825)];
                }
                // A CameraScale of exactly zero overrides the technique just chosen with the one
                // the final else branch uses, though the strength values above are still set.
                if (_3DSTG.MainGame.Camera.CameraScale == 0.0)
                {
                    this.cameraEffect.CurrentTechnique = this.cameraEffect.Techniques[StringTable.GetString(-1576635807)];
                }
            }
            else if (_3DSTG.MainGame.Camera.CooldownFrames > 0 && _3DSTG.MainGame.Save.camerafx > 0.0)
            {
                // Grows as CooldownFrames falls: 120 gives 0, and 60 gives 60 * CameraScale *
                // camerafx. A CooldownFrames above 120 gives a negative value.
                this.cameraEffect.Parameters[StringTable.GetString(-1576635882)].SetValue((float)(120 - _3DSTG.MainGame.Camera.CooldownFrames) * _3DSTG.MainGame.Camera.CameraScale * _3DSTG.MainGame.Save.camerafx);
                // Unlike the flash branch, this one has no CameraScale override, so a zero scale
                // keeps the chosen technique with strength zero.
                this.cameraEffect.Parameters[StringTable.GetString(-1576635866)].SetValue(new Microsoft.Xna.Framework.Vector2(_3DSTG.MainGame.Camera.ZoomLevel, _3DSTG.MainGame.Camera.FovBlend));
                this.cameraEffect.Parameters[StringTable.GetString(-1576635854)].SetValue(_3DSTG.MainGame.Camera.SmoothFactor);
                if (!_3DSTG.MainGame.MultiScreen)
                {
                    this.cameraEffect.CurrentTechnique = this.cameraEffect.Techniques[StringTable.GetString(-1576635842)];
                }
                else
                {
                    this.cameraEffect.CurrentTechnique = this.cameraEffect.Techniques[StringTable.GetString(-1576635825)];
                }
            }
            else if (_3DSTG.MainGame.Camera.UseOrbitCamera)
            {
                // Reached when neither timer is running or camerafx is zero or below; no strength
                // parameters are set on this path.
                this.cameraEffect.CurrentTechnique = this.cameraEffect.Techniques[StringTable.GetString(-1576635788)];
            }
            else
            {
                this.cameraEffect.CurrentTechnique = this.cameraEffect.Techniques[StringTable.GetString(-1576635807)];
            }
            // First stage: the full-size pass from the resolved back buffer into sceneTarget.
            this.DrawToTarget(this.resolveTarget, this.sceneTarget, this.cameraEffect, SceneSelector.BloomPass.CameraEffect);
            this.bloomExtractEffect.Parameters[StringTable.GetString(-1576635770)].SetValue(this.GetSettings().Spread);
            // Drawing the full-size image into a half-size target scales it down while extracting,
            // so all blur work runs on a quarter of the pixels.
            this.DrawToTarget(this.sceneTarget.GetTexture(), this.halfTargetA, this.bloomExtractEffect, SceneSelector.BloomPass.PreBloom);
            // The step is one texel of the half-size target, so a 640-wide target gives dx = 1/640
            // and dy = 0 for the horizontal pass.
            this.SetBlurParameters(1f / (float)this.halfTargetA.Width, 0f);
            this.DrawToTarget(this.halfTargetA.GetTexture(), this.halfTargetB, this.gaussianBlurEffect, SceneSelector.BloomPass.BlurredHorizontally);
            // The vertical pass uses halfTargetA's height, which equals halfTargetB's because both
            // were created the same size.
            this.SetBlurParameters(0f, 1f / (float)this.halfTargetA.Height);
            this.DrawToTarget(this.halfTargetB.GetTexture(), this.halfTargetA, this.gaussianBlurEffect, SceneSelector.BloomPass.BlurredBothWays);
            // Unbinding sends the combine to the back buffer, so the viewport read below has
            // back-buffer size.
            this.GraphicsDevice.SetRenderTarget(0, null);
            Microsoft.Xna.Framework.Graphics.EffectParameterCollection parameters = this.bloomCombineEffect.Parameters;
            parameters[StringTable.GetString(-1576635749)].SetValue(this.GetSettings().Width);
            parameters[StringTable.GetString(-1576635732)].SetValue(this.GetSettings().Height);
            parameters[StringTable.GetString(-1576635712)].SetValue(this.GetSettings().Opacity);
            parameters[StringTable.GetString(-1576635686)].SetValue(this.GetSettings().Brightness);
            // Binds the full-size camera-effect image to slot 1 so the combine can read it next to
            // the blurred bloom texture that SpriteBatch binds to slot 0.
            this.GraphicsDevice.Textures[1] = this.sceneTarget.GetTexture();
            Microsoft.Xna.Framework.Graphics.Viewport viewport = this.GraphicsDevice.Viewport;
            if (_3DSTG.MainGame.MultiScreen)
            {
                // In multi-screen mode the same combine is also drawn into the current ring slot,
                // scaled down to 256 by 144, before the full-size draw.
                this.DrawToTarget(this.halfTargetA.GetTexture(), SceneSelector.TrailTargets[_3DSTG.MainGame.TrailIndex], this.bloomCombineEffect, SceneSelector.BloomPass.FinalResult);
            }
            this.DrawQuad(this.halfTargetA.GetTexture(), viewport.Width, viewport.Height, this.bloomCombineEffect, SceneSelector.BloomPass.FinalResult);
            if (_3DSTG.MainGame.MultiScreen)
            {
                // Keeps the slot's texture for the tile grid and advances the ring; after slot 59
                // the index wraps to 0.
                _3DSTG.MainGame.TrailTextures[_3DSTG.MainGame.TrailIndex] = SceneSelector.TrailTargets[_3DSTG.MainGame.TrailIndex].GetTexture();
                _3DSTG.MainGame.TrailIndex++;
                if (_3DSTG.MainGame.TrailIndex > 59)
                {
                    _3DSTG.MainGame.TrailIndex = 0;
                }
            }
            // With immediate sorting, the blend state set after Begin is in force when the sprite
            // draws. The result is overlay colour times screen colour.
            this.spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.AlphaBlend, Microsoft.Xna.Framework.Graphics.SpriteSortMode.Immediate, Microsoft.Xna.Framework.Graphics.SaveStateMode.None);
            this.GraphicsDevice.RenderState.AlphaBlendOperation = Microsoft.Xna.Framework.Graphics.BlendFunction.Add;
            this.GraphicsDevice.RenderState.SourceBlend = Microsoft.Xna.Framework.Graphics.Blend.DestinationColor;
            this.GraphicsDevice.RenderState.DestinationBlend = Microsoft.Xna.Framework.Graphics.Blend.Zero;
            // The overlay is stretched over a fixed 1280 by 720 rectangle, not the current
            // viewport size.
            this.spriteBatch.Draw(_3DSTG.MainGame.overlayTexture, new Microsoft.Xna.Framework.Rectangle(0, 0, 0x500, 0x2d0), new Microsoft.Xna.Framework.Graphics.Color(1f, 1f, 1f, 1f));
            this.spriteBatch.End();
            if (_3DSTG.MainGame.MultiScreen)
            {
                this.spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.None, Microsoft.Xna.Framework.Graphics.SpriteSortMode.Deferred, Microsoft.Xna.Framework.Graphics.SaveStateMode.None);
                int num = 0;
                // Walks backwards from the slot written last, wrapping below 0 to 59; with
                // TrailIndex 0 the first entry comes from slot 59, then 58, and so on for all 60.
                int i = _3DSTG.MainGame.TrailIndex - 1;
                do
                {
                    if (i < 0)
                    {
                        i = 59;
                    }
                    this.orderedTilePositions[num] = this.tilePositions[i];
                    i--;
                    num++;
                }
                while (num <= 59);
                // multirandom is tested for zero before it is used as a divisor, so a zero setting
                // turns shuffling off rather than throwing DivideByZeroException; with 3, tiles
                // reshuffle whenever LoopCount is a multiple of 3.
                if (_3DSTG.MainGame.Save.multirandom != 0 && _3DSTG.MainGame.LoopCount % _3DSTG.MainGame.Save.multirandom == 0)
                {
                    this.ShuffleTiles();
                }
                // No tiles are drawn while LoopCount is 1 or less.
                if (_3DSTG.MainGame.LoopCount > 1)
                {
                    num = 0;
                    do
                    {
                        // Tile num shows the frame floor(num × 2.4) + 1 slots before TrailIndex,
                        // so the 25 tiles span 1 to 58 frames back; with TrailIndex 5 and num 3, 5
                        // - 7 - 1 = -3 wraps to slot 57.
                        int num2 = _3DSTG.MainGame.TrailIndex - (int)((float)num * 2.4f) - 1;
                        if (num2 >= 60)
                        {
                            num2 -= 60;
                        }
                        if (num2 < 0)
                        {
                            num2 += 60;
                        }
                        // With shuffling on, tile num goes to cell tileOrder[num]; otherwise it
                        // goes to cell num, so the newest frame sits top-left and older ones
                        // follow row by row.
                        if (_3DSTG.MainGame.Save.multirandom != 0)
                        {
                            this.spriteBatch.Draw(_3DSTG.MainGame.TrailTextures[num2], new Microsoft.Xna.Framework.Rectangle((int)this.tilePositions[this.tileOrder[num]].X, (int)this.tilePositions[this.tileOrder[num]].Y, 256, 144), new Microsoft.Xna.Framework.Graphics.Color(1f, 1f, 1f, 1f));
                        }
                        else
                        {
                            this.spriteBatch.Draw(_3DSTG.MainGame.TrailTextures[num2], new Microsoft.Xna.Framework.Rectangle((int)this.tilePositions[num].X, (int)this.tilePositions[num].Y, 256, 144), new Microsoft.Xna.Framework.Graphics.Color(1f, 1f, 1f, 1f));
                        }
                        num++;
                    }
                    while (num <= 24);
                }
                this.spriteBatch.End();
            }
            // Captures the finished picture, with overlay and tiles, and copies it into
            // MainGame.sceneTargetMain at 1280 by 720; that target is left bound as render target
            // 0 when Draw returns.
            this.GraphicsDevice.ResolveBackBuffer(this.resolveTarget);
            this.GraphicsDevice.SetRenderTarget(0, _3DSTG.MainGame.sceneTargetMain);
            this.spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.None, Microsoft.Xna.Framework.Graphics.SpriteSortMode.Deferred, Microsoft.Xna.Framework.Graphics.SaveStateMode.None);
            this.spriteBatch.Draw(this.resolveTarget, new Microsoft.Xna.Framework.Rectangle(0, 0, 0x500, 0x2d0), Microsoft.Xna.Framework.Graphics.Color.White);
            this.spriteBatch.End();
        }
    }

    /// <summary>
    /// Writes into the current ring slot without advancing TrailIndex, unlike the matching step in
    /// Draw.
    /// </summary>
    private void StoreTrailTexture(Microsoft.Xna.Framework.Graphics.Texture2D texture)
    {
        _3DSTG.MainGame.TrailTextures[_3DSTG.MainGame.TrailIndex] = texture;
    }

    /// <summary>
    /// Binds target, fills it with a quad of its own size so the source is stretched to fit, then
    /// restores the back buffer as render target 0.
    /// </summary>
    private void DrawToTarget(Microsoft.Xna.Framework.Graphics.Texture2D texture, Microsoft.Xna.Framework.Graphics.RenderTarget2D target, Microsoft.Xna.Framework.Graphics.Effect effect, SceneSelector.BloomPass currentPass)
    {
        this.GraphicsDevice.SetRenderTarget(0, target);
        this.DrawQuad(texture, target.Width, target.Height, effect, currentPass);
        this.GraphicsDevice.SetRenderTarget(0, null);
    }

    /// <summary>
    /// The effect applies only when pass &gt;= currentPass, so this relies on BloomPass values
    /// being ordered by pipeline stage; earlier passes draw the texture unchanged. The effect
    /// begins inside the batch and ends after End, so the immediate draw happens while the effect
    /// pass is active.
    /// </summary>
    private void DrawQuad(Microsoft.Xna.Framework.Graphics.Texture2D texture, int width, int height, Microsoft.Xna.Framework.Graphics.Effect effect, SceneSelector.BloomPass currentPass)
    {
        this.spriteBatch.Begin(Microsoft.Xna.Framework.Graphics.SpriteBlendMode.None, Microsoft.Xna.Framework.Graphics.SpriteSortMode.Immediate, Microsoft.Xna.Framework.Graphics.SaveStateMode.None);
        if (this.pass >= currentPass)
        {
            effect.Begin();
            effect.CurrentTechnique.Passes[0].Begin();
        }
        this.spriteBatch.Draw(texture, new Microsoft.Xna.Framework.Rectangle(0, 0, width, height), Microsoft.Xna.Framework.Graphics.Color.White);
        this.spriteBatch.End();
        if (this.pass >= currentPass)
        {
            effect.CurrentTechnique.Passes[0].End();
            effect.End();
        }
    }

    /// <summary>
    /// Builds a symmetric kernel along (dx, dy): entry 0 is the centre tap, and pair k fills
    /// entries 2k+1 and 2k+2 with weight G(k+1) at offsets ±(2k + 1.5) steps. With 15 weights,
    /// seven pairs give offsets 1.5, 3.5 up to 13.5. All weights are then divided by their sum so
    /// the kernel totals 1.
    /// </summary>
    private void SetBlurParameters(float dx, float dy)
    {
        this.weightsParameter = this.gaussianBlurEffect.Parameters[StringTable.GetString(-1576635665)];
        this.offsetsParameter = this.gaussianBlurEffect.Parameters[StringTable.GetString(-1576635645)];
        // The tap count comes from the effect's array size, so it must be at most 17 to fit the
        // 18-slot arrays here.
        int num = this.weightsParameter.Elements.Count;
        this.sampleWeights[0] = this.ComputeGaussian(0f);
        this.sampleOffsets[0] = new Microsoft.Xna.Framework.Vector2(0f);
        float num2 = this.sampleWeights[0];
        for (int i2 = 0; i2 < num / 2; i2++)
        {
            float num3 = this.ComputeGaussian((float)(i2 + 1));
            this.sampleWeights[i2 * 2 + 1] = num3;
            this.sampleWeights[i2 * 2 + 2] = num3;
            num2 += num3 * 2f;
            float num4 = (float)(i2 * 2) + 1.5f;
            Vector2 vector = new Microsoft.Xna.Framework.Vector2(dx, dy) * num4;
            this.sampleOffsets[i2 * 2 + 1] = vector;
            this.sampleOffsets[i2 * 2 + 2] = -vector;
        }
        // Dividing all 18 slots includes any the loop did not write, which keep their earlier
        // values (zero at first).
        for (int num5 = 0; num5 < this.sampleWeights.Length; num5++)
        {
            this.sampleWeights[num5] /= num2;
        }
        this.weightsParameter.SetValue(this.sampleWeights);
        this.offsetsParameter.SetValue(this.sampleOffsets);
    }

    /// <summary>
    /// Returns a Gaussian in n with sigma = Duration. The factor 1 / sqrt(2π·Duration) is the same
    /// for every tap and cancels when SetBlurParameters normalises. Duration must be above zero:
    /// zero makes every weight NaN, and a negative value does too through the square root.
    /// </summary>
    private float ComputeGaussian(float n)
    {
        float amount = this.GetSettings().Duration;
        return (float)(1.0 / Math.Sqrt(6.2831853071795862 * amount) * Math.Exp((-(n * n) / (2f * amount * amount))));
    }

    /// <summary>
    /// Makes 20 swaps of two distinct random positions: Next(25) returns 0 to 24, the inner loop
    /// redraws until the second index differs, and because it only swaps, tileOrder stays a
    /// permutation of 0 to 24.
    /// </summary>
    private void ShuffleTiles()
    {
        int num = 0;
        do
        {
            int num2 = _3DSTG.MainGame.RandomSource.Next(25);
            int num3;
            do
            {
                num3 = _3DSTG.MainGame.RandomSource.Next(25);
            }
            while (num3 == num2);
            int num4 = this.tileOrder[num3];
            this.tileOrder[num3] = this.tileOrder[num2];
            this.tileOrder[num2] = num4;
            num++;
        }
        while (num <= 19);
    }
}
