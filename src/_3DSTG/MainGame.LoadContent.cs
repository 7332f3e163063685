using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using XSIXNARuntime;

namespace _3DSTG
{
    public sealed partial class MainGame : Game
    {
        /// <summary>
        /// Loads every device resource and default table the game needs, in one pass. XNA calls
        /// this from the base Initialize, so the graphics device exists here. Many later steps read
        /// fields set by earlier ones, so keep the order unless the dependency is checked.
        /// </summary>
        protected override void LoadContent()
        {
            // The whole body runs only while Initialized is false, and this method never sets that
            // flag. A second call with the flag still false would rebuild every target, table and
            // default record shown below.
            if (!MainGame.Initialized)
            {
                MainGame.SpriteBatcher = new SpriteBatch(base.GraphicsDevice);
                MainGame.EffectRenderer = new ModelRenderer();
                MainGame.EffectRenderer.SetWorld(Matrix.Identity);
                MainGame.EffectRenderer.SetShadowView(Matrix.CreateLookAt(MainGame.Camera.CameraPosition, Vector3.Zero, Vector3.Up));
                // The field of view is pi/4 radians (45 degrees), with near and far planes at 0.1
                // and 1000. Shadow casters outside that depth range are clipped.
                MainGame.EffectRenderer.SetShadowProjection(Matrix.CreatePerspectiveFieldOfView(0.785398185f, MainGame.Camera.AspectRatio, 0.1f, 1000f));
                MainGame.EffectRenderer.SetDevice(base.GraphicsDevice, true);
                MainGame.titleScreen = new TitleScreen();
                MainGame.titleScreen.Initialize(base.GraphicsDevice, base.GraphicsDevice.Viewport.Width, base.GraphicsDevice.Viewport.Height);
                MainGame.titleScreen.SetStrength(5.0);
                MainGame.titleScreen.SetEffect(base.Content.Load<Effect>("PhotoFilterHLSLTest"));
                // Prepare is called only after size, strength and effect have been given.
                MainGame.titleScreen.Prepare();
                // Every target has a single mip level, Color format and the same multiSampleMode.
                // XNA 3.1 only lets a target be drawn with a depth buffer of matching multisample
                // type.
                MainGame.sceneTargetMain = new RenderTarget2D(base.GraphicsDevice, 1280, 720, 1, SurfaceFormat.Color, MainGame.multiSampleMode, 0);
                // A 256 by 1 target, one texel row high.
                MainGame.ScreenTarget = new RenderTarget2D(base.GraphicsDevice, 256, 1, 1, SurfaceFormat.Color, MainGame.multiSampleMode, 0);
                // Half of 1280 by 720 on each axis, so a quarter of the pixels.
                MainGame.ReflectionTarget = new RenderTarget2D(base.GraphicsDevice, 640, 360, 1, SurfaceFormat.Color, MainGame.multiSampleMode, 0);
                MainGame.sceneTargetDepthB = new RenderTarget2D(base.GraphicsDevice, 1280, 720, 1, SurfaceFormat.Color, MainGame.multiSampleMode, 0);
                MainGame.sceneTargetPost = new RenderTarget2D(base.GraphicsDevice, 1280, 720, 1, SurfaceFormat.Color, MainGame.multiSampleMode, 0);
                MainGame.sceneTargetDepthA = new RenderTarget2D(base.GraphicsDevice, 1024, 2048, 1, SurfaceFormat.Color, MainGame.multiSampleMode, 0);
                // The size and multisample type match the 1024 by 2048 target above. XNA 3.1
                // requires the bound depth buffer to be at least as large as the render target.
                MainGame.depthBufferMain = new DepthStencilBuffer(base.GraphicsDevice, 1024, 2048, DepthFormat.Depth24, MainGame.multiSampleMode, 0);
                MainGame.vertexDeclaration = new VertexDeclaration(base.GraphicsDevice, VertexPositionColor.VertexElements);
                MainGame.basicEffect = new BasicEffect(base.GraphicsDevice, null);
                MainGame.basicEffect.VertexColorEnabled = true;
                // Room for 4096 * 2 = 8192 VertexPositionColor entries. At 16 bytes each (12 for
                // position, 4 for color) that is 131072 bytes.
                MainGame.VertexData = new VertexBuffer(base.GraphicsDevice, VertexPositionColor.SizeInBytes * 4096 * 2, BufferUsage.None);
                // Called only after VertexData has been created.
                this.ResetVertices();
                MainGame.titleFont = base.Content.Load<SpriteFont>("MessageFont");
                this.uiSpriteBatch = new SpriteBatch(this.graphics.GraphicsDevice);
                MainGame.fontSmall = base.Content.Load<SpriteFont>("ResultFont");
                MainGame.fontLarge = base.Content.Load<SpriteFont>("Font2");
                MainGame.ShipMesh = base.Content.Load<Model>("s_star");
                MainGame.textureBackdrop = base.Content.Load<Texture2D>("debris_2");
                // Eleven slots, indices 0 to 10. Slots 0 and 6 load the same asset name.
                // ContentManager returns its cached instance for a repeated name, so both slots
                // hold one texture object, and unloading or disposing it affects both.
                MainGame.textureFrames = new Texture2D[11];
                MainGame.textureFrames[0] = base.Content.Load<Texture2D>("e_common_medama_tama");
                MainGame.textureFrames[1] = base.Content.Load<Texture2D>("e_common_medama_saberN");
                MainGame.textureFrames[2] = base.Content.Load<Texture2D>("e_common_medama_saberH");
                MainGame.textureFrames[3] = base.Content.Load<Texture2D>("e_common_medama_bitN");
                MainGame.textureFrames[4] = base.Content.Load<Texture2D>("e_common_medama_bitH");
                MainGame.textureFrames[5] = base.Content.Load<Texture2D>("e_common_medama_wallN");
                MainGame.textureFrames[6] = base.Content.Load<Texture2D>("e_common_medama_tama");
                MainGame.textureFrames[7] = base.Content.Load<Texture2D>("e_common_medama_wallH");
                MainGame.textureFrames[8] = base.Content.Load<Texture2D>("e_common_medama_infscross01");
                MainGame.textureFrames[9] = base.Content.Load<Texture2D>("e_common_medama_infsspinN");
                MainGame.textureFrames[10] = base.Content.Load<Texture2D>("e_common_medama_infsspinH");
                MainGame.dangerTexture = base.Content.Load<Texture2D>("e_common_denger");
                MainGame.heartGaugeTexture = base.Content.Load<Texture2D>("tex_gauge_heart");
                MainGame.deathEffectTexture = base.Content.Load<Texture2D>("ef_lilt_death");
                MainGame.logoTexture = base.Content.Load<Texture2D>("logo");
                MainGame.logoInstrumentsTexture = base.Content.Load<Texture2D>("logo_instruments");
                MainGame.voluceTexture = base.Content.Load<Texture2D>("VoluceTex");
                MainGame.spotlightTexture = base.Content.Load<Texture2D>("spotlight00");
                MainGame.ttEffectTexture = base.Content.Load<Texture2D>("ef_lilt_tt");
                MainGame.godrayEffectTexture = base.Content.Load<Texture2D>("ef_lilt_godray");
                MainGame.godrayTexture = base.Content.Load<Texture2D>("godray");
                MainGame.godrayNormalTexture = base.Content.Load<Texture2D>("godray_n");
                MainGame.streaksTexture = base.Content.Load<Texture2D>("streaksss");
                MainGame.imageVignetteTexture = base.Content.Load<Texture2D>("image_vignette");
                MainGame.effectVignetteTexture = base.Content.Load<Texture2D>("effect_vignette");
                MainGame.effectVignetteWhiteTexture = base.Content.Load<Texture2D>("effect_vignette_white");
                MainGame.gradientTexture = base.Content.Load<Texture2D>("image_gra");
                MainGame.gaugeTexture = base.Content.Load<Texture2D>("ui_gauge");
                MainGame.checkTexture = base.Content.Load<Texture2D>("check");
                MainGame.reticuleLockTexture = base.Content.Load<Texture2D>("reticule_lock");
                MainGame.symbolTexture = base.Content.Load<Texture2D>("simbol");
                MainGame.bulletBlackTexture = base.Content.Load<Texture2D>("tex_bullet_black");
                MainGame.bulletTracerTexture = base.Content.Load<Texture2D>("tex_bullet_tracer");
                MainGame.bulletTracerOrangeTexture = base.Content.Load<Texture2D>("tex_bullet_tracer_orange");
                // bulletEffectTextures is not allocated here. It must already exist with at least
                // six slots, or these stores throw.
                MainGame.bulletEffectTextures[0] = base.Content.Load<Texture2D>("effect_bullet_1");
                MainGame.bulletEffectTextures[1] = base.Content.Load<Texture2D>("effect_bullet_2");
                MainGame.bulletEffectTextures[2] = base.Content.Load<Texture2D>("effect_bullet_3");
                MainGame.bulletEffectTextures[3] = base.Content.Load<Texture2D>("effect_bullet_4");
                MainGame.bulletEffectTextures[4] = base.Content.Load<Texture2D>("effect_bullet_hit_wall");
                MainGame.bulletEffectTextures[5] = base.Content.Load<Texture2D>("effect_bullet_hit_enemy");
                MainGame.bulletHitAltTexture = base.Content.Load<Texture2D>("effect_bullet_hit_tonko");
                MainGame.hitSparkTexture = base.Content.Load<Texture2D>("bullethitspark00");
                MainGame.hitFlareTexture = base.Content.Load<Texture2D>("bullethitflare00");
                MainGame.streaksAltTexture = base.Content.Load<Texture2D>("streaks00001");
                MainGame.hitLineTexture = base.Content.Load<Texture2D>("bullethitline00x");
                MainGame.hitSparkAltTexture = base.Content.Load<Texture2D>("bullethitspark00b");
                MainGame.gaugeAltTexture = base.Content.Load<Texture2D>("gage2");
                MainGame.barrierTexture = base.Content.Load<Texture2D>("e_common_medama_tamabarrier");
                MainGame.lightTexture = base.Content.Load<Texture2D>("mielight");
                MainGame.lightRedTexture = base.Content.Load<Texture2D>("mielight_red");
                MainGame.lightBlueTexture = base.Content.Load<Texture2D>("mielight_blue");
                MainGame.lightGreenTexture = base.Content.Load<Texture2D>("mielight_green");
                MainGame.PaletteTexture = base.Content.Load<Texture2D>("result_lost");
                MainGame.emissionTexture = base.Content.Load<Texture2D>("ef_emition_hikaru");
                // TrailTextures must already hold at least 60 entries. Each one is 256 by 144,
                // which is 1280 by 720 divided by 5 on both axes.
                for (int frameIndex = 0; frameIndex < 60; frameIndex++)
                {
                    MainGame.TrailTextures[frameIndex] = new Texture2D(base.GraphicsDevice, 256, 144);
                }
                // No asset is named for these, so they are made here: a 1x1 white pixel stretched
                // and tinted into boxes, and blank textures sized to what their draws cut.
                MainGame.overlayTexture = new Texture2D(base.GraphicsDevice, 1, 1);
                MainGame.overlayTexture.SetData(new Color[] { Color.White });
                MainGame.stripeTexture = new Texture2D(base.GraphicsDevice, 512, 32);
                MainGame.glowTexture = new Texture2D(base.GraphicsDevice, 256, 256);
                MainGame.ringTexture = new Texture2D(base.GraphicsDevice, 512, 512);
                MainGame.effectMain = base.Content.Load<Effect>("bg_cube");
                MainGame.effectPost = base.Content.Load<Effect>("riyue_parti_simple4");
                MainGame.effectEmitter = base.Content.Load<Effect>("Emitter");
                MainGame.MainEffects = new AnimatedModel("e_lilt_death", MainGame.Content);
                MainGame.fontAtlasA = new AnimatedModel("fighter", MainGame.Content);
                MainGame.playerShip = new AnimatedModel("LN28_test", MainGame.Content);
                // CopyAbsoluteBoneTransformsTo needs an array at least Bones.Count long. It writes
                // each bone's transform already combined with its parents, so the Translation
                // values below are in model space.
                Matrix[] boneTransforms = new Matrix[MainGame.playerShip.Model.Bones.Count];
                MainGame.playerShip.Model.CopyAbsoluteBoneTransformsTo(boneTransforms);
                // The model must contain bones named "Core" and "gun01". The name lookup on the
                // bone collection throws when a name is absent.
                Matrix coreTransform = boneTransforms[MainGame.playerShip.Model.Bones["Core"].Index];
                Matrix gunTransform = boneTransforms[MainGame.playerShip.Model.Bones["gun01"].Index];
                MainGame.CameraPosition = coreTransform.Translation;
                MainGame.CameraTarget = gunTransform.Translation;
                // Both sides are cast to float before dividing. With integers, 1280 / 720 would
                // give 1 instead of about 1.778.
                MainGame.Camera.AspectRatio = (float)this.graphics.GraphicsDevice.Viewport.Width / (float)this.graphics.GraphicsDevice.Viewport.Height;
                // Each of the four tone curves (F, R, G, B) starts with five points at 0, 0.25,
                // 0.5, 0.75 and 1, with x equal to y. That is an identity mapping. Each array must
                // hold at least five entries.
                MainGame.CurrentToneFx[0] = 0f;
                MainGame.CurrentToneFy[0] = 0f;
                MainGame.CurrentToneFx[1] = 0.25f;
                MainGame.CurrentToneFy[1] = 0.25f;
                MainGame.CurrentToneFx[2] = 0.5f;
                MainGame.CurrentToneFy[2] = 0.5f;
                MainGame.CurrentToneFx[3] = 0.75f;
                MainGame.CurrentToneFy[3] = 0.75f;
                MainGame.CurrentToneFx[4] = 1f;
                MainGame.CurrentToneFy[4] = 1f;
                MainGame.CurrentToneRx[0] = 0f;
                MainGame.CurrentToneRy[0] = 0f;
                MainGame.CurrentToneRx[1] = 0.25f;
                MainGame.CurrentToneRy[1] = 0.25f;
                MainGame.CurrentToneRx[2] = 0.5f;
                MainGame.CurrentToneRy[2] = 0.5f;
                MainGame.CurrentToneRx[3] = 0.75f;
                MainGame.CurrentToneRy[3] = 0.75f;
                MainGame.CurrentToneRx[4] = 1f;
                MainGame.CurrentToneRy[4] = 1f;
                MainGame.CurrentToneGx[0] = 0f;
                MainGame.CurrentToneGy[0] = 0f;
                MainGame.CurrentToneGx[1] = 0.25f;
                MainGame.CurrentToneGy[1] = 0.25f;
                MainGame.CurrentToneGx[2] = 0.5f;
                MainGame.CurrentToneGy[2] = 0.5f;
                MainGame.CurrentToneGx[3] = 0.75f;
                MainGame.CurrentToneGy[3] = 0.75f;
                MainGame.CurrentToneGx[4] = 1f;
                MainGame.CurrentToneGy[4] = 1f;
                MainGame.CurrentToneBx[0] = 0f;
                MainGame.CurrentToneBy[0] = 0f;
                MainGame.CurrentToneBx[1] = 0.25f;
                MainGame.CurrentToneBy[1] = 0.25f;
                MainGame.CurrentToneBx[2] = 0.5f;
                MainGame.CurrentToneBy[2] = 0.5f;
                MainGame.CurrentToneBx[3] = 0.75f;
                MainGame.CurrentToneBy[3] = 0.75f;
                MainGame.CurrentToneBx[4] = 1f;
                MainGame.CurrentToneBy[4] = 1f;
                // Only the normal is set here, pointing along +Y. The plane's distance keeps
                // whatever value it already had.
                MainGame.ReflectionPlane.Normal = new Vector3(0f, 1f, 0f);
                MainGame.HitCount = 0;
                MainGame.creditCount = 0;
                MainGame.MissCount = 0;
                // Sizes cover the indices used below: 0 to 10000 inclusive, 0 to 1000, and 0 to
                // 1609. Each entry is its own char array, so a number can be shown by indexing
                // rather than by formatting a new string.
                MainGame.textLinesA = new char[10001][];
                MainGame.textLinesB = new char[1001][];
                MainGame.textLinesC = new char[1610][];
                // Values 0 to 999 are padded to five characters: 7 gives "00007", 42 gives
                // "00042", 123 gives "00123". From 1000 up the plain digits are used, so 1000 to
                // 9999 give four characters and 10000 gives five. The digit count comes from the
                // array length, not from a fixed width.
                for (int i = 0; i < 10001; i++)
                {
                    if (i < 10)
                    {
                        string s = "0000" + i;
                        MainGame.textLinesA[i] = s.ToCharArray();
                    }
                    else if (i < 100)
                    {
                        string s = "000" + i;
                        MainGame.textLinesA[i] = s.ToCharArray();
                    }
                    else if (i < 1000)
                    {
                        string s = "00" + i;
                        MainGame.textLinesA[i] = s.ToCharArray();
                    }
                    else
                    {
                        MainGame.textLinesA[i] = i.ToString().ToCharArray();
                    }
                }
                for (int i = 0; i < 1001; i++)
                {
                    // No padding: 7 gives "7" and 1000 gives "1000".
                    MainGame.textLinesB[i] = i.ToString().ToCharArray();
                }
                for (int i = 0; i < 1610; i++)
                {
                    // Always prefixes "000", so the width grows with the value. 5 gives "0005", 42
                    // gives "00042", 123 gives "000123", 1609 gives "0001609".
                    string s = "000" + i;
                    MainGame.textLinesC[i] = s.ToCharArray();
                }
                // Default contents of the save record before anything else writes to it. Name and
                // ID start empty, and the score lists and friends list start as empty, non-null
                // lists.
                MainGame.Save.name = string.Empty;
                MainGame.Save.ID = string.Empty;
                MainGame.Save.playtime_arcade = 0;
                MainGame.Save.playtime_endless = 0;
                MainGame.Save.playcount_arcade = 0;
                MainGame.Save.playcount_endless = 0;
                MainGame.Save.hidan = 0;
                MainGame.Save.camerafx = 1f;
                MainGame.Save.bgbright = 1f;
                MainGame.Save.windowposx = 0f;
                MainGame.Save.windowposy = 0f;
                MainGame.Save.windowsizex = 100f;
                MainGame.Save.windowsizey = 100f;
                MainGame.Save.showscore = true;
                MainGame.Save.showmultiplier = true;
                MainGame.Save.showrank = true;
                MainGame.Save.showlasermultiplier = true;
                MainGame.Save.unrotatebg = false;
                MainGame.Save.multiwindow = false;
                MainGame.Save.multirandom = 0;
                // Twenty-one entries each. The loop further down that fills them uses the same
                // bound.
                MainGame.Save.jissekiflag = new bool[21];
                MainGame.Save.jisseki = new int[21];
                MainGame.Save.scorelist_short_local = new List<Scoredata>();
                MainGame.Save.scorelist_short_global = new List<Scoredata>();
                MainGame.Save.scorelist_infinite_local = new List<Scoredata>();
                MainGame.Save.scorelist_infinite_global = new List<Scoredata>();
                MainGame.Save.bossbeatflagshort = new bool[5];
                MainGame.Save.bossbeatflaginfinite = new bool[5];
                MainGame.Save.enemybeatflaginfinite = new bool[10];
                MainGame.Save.fxlevel = 0;
                MainGame.Save.friends = new List<string>();
                // The record's launch day and count are written again at the end of this method.
                // Starting from 1, the count leaves this method at 2.
                MainGame.Save.lastlaunch = MainGame.LaunchDay;
                MainGame.Save.launchcnt = 1;
                MainGame.SeedHistory = new List<uint>();
                // One value per stage, each starting at 1000000000. That value fits in both uint
                // and int.
                MainGame.stageProgress.Values = new uint[MainGame.stageCount];
                for (int i = 0; i < MainGame.stageCount; i++)
                {
                    MainGame.stageProgress.Values[i] = 1000000000u;
                }
                MainGame.stageProgress.Values[0] = 1000000000u;
                // The bounds 5, 10 and 21 in these loops must match the array sizes allocated
                // above. A larger bound throws, and a smaller one leaves entries unwritten.
                for (int i = 0; i < 5; i++)
                {
                    MainGame.Save.bossbeatflagshort[i] = false;
                    MainGame.Save.bossbeatflaginfinite[i] = false;
                }
                for (int i = 0; i < 10; i++)
                {
                    MainGame.Save.enemybeatflaginfinite[i] = false;
                }
                for (int i = 0; i < 21; i++)
                {
                    MainGame.Save.jissekiflag[i] = false;
                    MainGame.Save.jisseki[i] = 0;
                }
                // Fixed at 100 slots.
                MainGame.commandLineArgs = new string[100];
                // The jagged shape is GroupCount arrays of ItemCount entries each. Every row is
                // allocated, so no row is ever null after this point.
                MainGame.DebugMenu.dbd = new MainGame.DebugMenuDataUnique[MainGame.GroupCount][];
                for (int i = 0; i < MainGame.GroupCount; i++)
                {
                    MainGame.DebugMenu.dbd[i] = new MainGame.DebugMenuDataUnique[MainGame.ItemCount];
                }
                // The same jagged shape for materials: MaterialRows rows of MaterialColumns
                // entries each.
                MainGame.DebugMenu.mat = new MainGame.MaterialData[MainGame.MaterialRows][];
                for (int i = 0; i < MainGame.MaterialRows; i++)
                {
                    MainGame.DebugMenu.mat[i] = new MainGame.MaterialData[MainGame.MaterialColumns];
                }
                MainGame.ActiveSettings = default(MainGame.DebugMenuDataUnique);
                // Eleven entries. Slots 2 to 7 step by 1440 from 1480: 1480, 2920, 4360, 5800,
                // 7240, 8680. Slots 8 to 10 all hold 193500. Slots 0 and 1 are 0.
                MainGame.slotIndices = new int[11];
                MainGame.slotIndices[0] = 0;
                MainGame.slotIndices[1] = 0;
                MainGame.ShuffledOrder = new int[10];
                MainGame.slotIndices[2] = 1480;
                MainGame.slotIndices[3] = 2920;
                MainGame.slotIndices[4] = 4360;
                MainGame.slotIndices[5] = 5800;
                MainGame.slotIndices[6] = 7240;
                MainGame.slotIndices[7] = 8680;
                MainGame.slotIndices[8] = 193500;
                MainGame.slotIndices[9] = 193500;
                MainGame.slotIndices[10] = 193500;
                this.InitializeDefaults();
                this.ResetDefaults();
                // The base sound and scene content always loads. The extra sets load only when
                // isContentLoaded is already true on entry.
                MainGame.soundManager.Load(MainGame.Content);
                if (MainGame.isContentLoaded)
                {
                    MainGame.soundManager.LoadContent(MainGame.Content);
                }
                // Player is assigned before the scene, camera, level and HUD load their
                // content.
                MainGame.Player = new PlayerShip();
                MainGame.Scene.LoadSecondaryModels(MainGame.Content);
                if (MainGame.isContentLoaded)
                {
                    MainGame.Scene.LoadModels(MainGame.Content);
                }
                MainGame.Camera.LoadModels(MainGame.Content);
                MainGame.Spawner.LoadContent(MainGame.Content);
                MainGame.Bosses.LoadModels(MainGame.Content);
                // A fixed table of 1000 values, indices 0 to 999, all strictly between 0 and 1.
                // Because it is constant, the same index gives the same value on every run. Any
                // index outside 0 to 999 throws.
                MainGame.noiseTable = new float[]
                {
                    0.7262433f, 0.8173254f, 0.7680227f, 0.5581612f, 0.2060332f, 0.5588848f, 0.9060271f, 0.4421779f, 0.9775497f, 0.2737045f,
                    0.2919063f, 0.4673147f, 0.6326591f, 0.4695119f, 0.9821513f, 0.03036699f, 0.8623701f, 0.9953471f, 0.6771811f, 0.3145918f,
                    0.8169079f, 0.8480518f, 0.9919022f, 0.0326252f, 0.699942f, 0.5262842f, 0.9340187f, 0.6876203f, 0.5468155f, 0.08110995f,
                    0.1871246f, 0.4533272f, 0.2971719f, 0.9885438f, 0.6426975f, 0.7629636f, 0.03039429f, 0.3810045f, 0.3431419f, 0.9574552f,
                    0.5051292f, 0.7159725f, 0.1189577f, 0.2734515f, 0.9070979f, 0.7947656f, 0.3371603f, 0.4572088f, 0.146825f, 0.2213147f,
                    0.4100733f, 0.7187268f, 0.6198303f, 0.4879681f, 0.1949134f, 0.8781915f, 0.8254232f, 0.7353975f, 0.8582192f, 0.679749f,
                    0.6248661f, 0.2184068f, 0.8953624f, 0.8964398f, 0.08657988f, 0.8385791f, 0.1701428f, 0.6441153f, 0.8268144f, 0.2191877f,
                    0.9999727f, 0.4813657f, 0.6522052f, 0.719726f, 0.8094626f, 0.1009354f, 0.729094f, 0.7184507f, 0.1255272f, 0.9051764f,
                    0.1891238f, 0.4768099f, 0.5407953f, 0.3255007f, 0.6710367f, 0.4683977f, 0.8334969f, 0.8092038f, 0.7936304f, 0.764506f,
                    0.9375404f, 0.2949968f, 0.5227853f, 0.6633928f, 0.332589f, 0.2867224f, 0.82061f, 0.2225179f, 0.1868716f, 0.06851885f,
                    0.6246228f, 0.693045f, 0.6303944f, 0.9276374f, 0.221342f, 0.9287077f, 0.0665216f, 0.9001043f, 0.6785055f, 0.09397804f,
                    0.1490974f, 0.1069725f, 0.6098703f, 0.9530428f, 0.4906252f, 0.1480563f, 0.6776115f, 0.5698618f, 0.2254031f, 0.6181821f,
                    0.005082198f, 0.360939f, 0.850485f, 0.06230842f, 0.2816473f, 0.7049759f, 0.9585804f, 0.9888124f, 0.387137f, 0.5227401f,
                    0.2803253f, 0.5065761f, 0.5315791f, 0.0570084f, 0.2805536f, 0.4960788f, 0.8464155f, 0.6131579f, 0.1041587f, 0.7423291f,
                    0.4018762f, 0.9333926f, 0.1306983f, 0.6996523f, 0.6154085f, 0.8305679f, 0.6851265f, 0.5697425f, 0.1727676f, 0.1845328f,
                    0.6091109f, 0.2507483f, 0.9971148f, 0.5686895f, 0.06343665f, 0.2636837f, 0.8425601f, 0.568086f, 0.6459901f, 0.5163661f,
                    0.9701273f, 0.07770919f, 0.5129673f, 0.1557653f, 0.8136527f, 0.6425213f, 0.5753934f, 0.5528619f, 0.6724892f, 0.9945465f,
                    0.3016408f, 0.06445368f, 0.4657031f, 0.4830741f, 0.216306f, 0.0716896f, 0.2302407f, 0.1508327f, 0.4468999f, 0.4510793f,
                    0.01984934f, 0.3888379f, 0.8160448f, 0.2026042f, 0.9136292f, 0.02957699f, 0.5094613f, 0.9628896f, 0.9935718f, 0.01686989f,
                    0.6535187f, 0.2783295f, 0.9671677f, 0.5877925f, 0.7722018f, 0.324167f, 0.4204253f, 0.974933f, 0.8859996f, 0.9728873f,
                    0.2551745f, 0.1322647f, 0.8972533f, 0.1782212f, 0.882892f, 0.5446572f, 0.7850453f, 0.5140407f, 0.3523835f, 0.9917471f,
                    0.03344306f, 0.6917275f, 0.1211861f, 0.1949108f, 0.4965168f, 0.5812894f, 0.2616644f, 0.3103631f, 0.2421361f, 0.7840757f,
                    0.13306f, 0.6125038f, 0.5592901f, 0.6556193f, 0.3410278f, 0.02331125f, 0.09728592f, 0.8779106f, 0.7108724f, 0.892139f,
                    0.6512644f, 0.2553077f, 0.2648331f, 0.4740126f, 0.1959048f, 0.8875846f, 0.4915846f, 0.6378236f, 0.3197122f, 0.3689721f,
                    0.2445318f, 0.9954206f, 0.6105062f, 0.001824689f, 0.9834268f, 0.9617912f, 0.1571434f, 0.772257f, 0.0912757f, 0.1909123f,
                    0.06250254f, 0.1100621f, 0.732797f, 0.1019239f, 0.8398273f, 0.6426708f, 0.5729746f, 0.241634f, 0.8371934f, 0.8595808f,
                    0.4473713f, 0.9071347f, 0.8031684f, 0.4602444f, 0.3404827f, 0.7781354f, 0.4268944f, 0.6471735f, 0.9990059f, 0.6089322f,
                    0.08970485f, 0.6238408f, 0.990651f, 0.873164f, 0.539544f, 0.1376393f, 0.001997593f, 0.5574654f, 0.6721925f, 0.3792366f,
                    0.8661678f, 0.3250289f, 0.7866349f, 0.51996f, 0.8296365f, 0.5412022f, 0.5225107f, 0.1629092f, 0.6341853f, 0.5532341f,
                    0.31461f, 0.2499506f, 0.8006302f, 0.4601315f, 0.9216008f, 0.3373971f, 0.1922523f, 0.1502618f, 0.661342f, 0.2052914f,
                    0.5348969f, 0.5099699f, 0.7732511f, 0.4823435f, 0.1012075f, 0.4386617f, 0.1194111f, 0.859633f, 0.5623799f, 0.702188f,
                    0.6406732f, 0.0155092f, 0.5694416f, 0.4579568f, 0.9934129f, 0.1223424f, 0.1204998f, 0.2832083f, 0.6306079f, 0.7992805f,
                    0.2556247f, 0.2639852f, 0.01298814f, 0.4457718f, 0.2943222f, 0.8397543f, 0.8232106f, 0.5305195f, 0.9515632f, 0.2021469f,
                    0.9453871f, 0.8517358f, 0.8961234f, 0.466901f, 0.8443397f, 0.3561979f, 0.5517779f, 0.3042914f, 0.4187525f, 0.3909748f,
                    0.4217911f, 0.6628777f, 0.6005293f, 0.9319974f, 0.9125609f, 0.2991008f, 0.680509f, 0.3426734f, 0.4667185f, 0.7992584f,
                    0.2168973f, 0.9090439f, 0.5196539f, 0.8620615f, 0.9496667f, 0.2709117f, 0.4969818f, 0.3274792f, 0.1880213f, 0.2614532f,
                    0.6154512f, 0.5888916f, 0.9080697f, 0.360233f, 0.7568009f, 0.7889373f, 0.1193858f, 0.1025405f, 0.6136171f, 0.6372151f,
                    0.5705645f, 0.8162084f, 0.8644558f, 0.2396331f, 0.3774894f, 0.592747f, 0.6634558f, 0.08099075f, 0.5332109f, 0.9952214f,
                    0.1592453f, 0.4805372f, 0.06380096f, 0.1523048f, 0.9852495f, 0.03634311f, 0.332082f, 0.03406193f, 0.5172343f, 0.5734281f,
                    0.859216f, 0.2242987f, 0.11627f, 0.1572993f, 0.7755237f, 0.8328995f, 0.7548081f, 0.2402963f, 0.1751965f, 0.1236236f,
                    0.179715f, 0.5779685f, 0.7290563f, 0.8295035f, 0.2286939f, 0.4006889f, 0.04458811f, 0.2800207f, 0.4845721f, 0.3569198f,
                    0.6074558f, 0.4159911f, 0.7942683f, 0.1928f, 0.102208f, 0.1349139f, 0.5250907f, 0.7557648f, 0.3749835f, 0.7204578f,
                    0.4568553f, 0.08532383f, 0.5853062f, 0.04018902f, 0.777999f, 0.3462658f, 0.6999384f, 0.7071565f, 0.4641095f, 0.5445899f,
                    0.8379389f, 0.4231596f, 0.9057943f, 0.4095873f, 0.8155063f, 0.5812767f, 0.7514809f, 0.2342975f, 0.9236109f, 0.5845606f,
                    0.991755f, 0.05206127f, 0.5494898f, 0.1603145f, 0.9659722f, 0.443225f, 0.4300303f, 0.9234701f, 0.05509134f, 0.6406097f,
                    0.3078088f, 0.9990432f, 0.8653128f, 0.4547387f, 0.6667683f, 0.0943912f, 0.9926623f, 0.6888673f, 0.05150449f, 0.8824281f,
                    0.7007506f, 0.3374316f, 0.8159112f, 0.9399822f, 0.5189809f, 0.1842962f, 0.5101968f, 0.3846811f, 0.3772936f, 0.5209312f,
                    0.383433f, 0.2907932f, 0.8321539f, 0.7904229f, 0.7287028f, 0.4047941f, 0.5358341f, 0.4249918f, 0.07421675f, 0.334774f,
                    0.9162355f, 0.7764683f, 0.6520652f, 0.8234997f, 0.2367811f, 0.8388957f, 0.5578468f, 0.4510555f, 0.742819f, 0.7211151f,
                    0.5886145f, 0.06261362f, 0.182793f, 0.04118283f, 0.88381f, 0.6543234f, 0.23615f, 0.6095076f, 0.6413336f, 0.7816761f,
                    0.9330282f, 0.04534925f, 0.5461765f, 0.5341601f, 0.2571767f, 0.01701561f, 0.1668893f, 0.07488986f, 0.726036f, 0.2619742f,
                    0.5585572f, 0.5676705f, 0.6146505f, 0.7167305f, 0.9661926f, 0.9242823f, 0.6853665f, 0.9924115f, 0.7032012f, 0.6800851f,
                    0.6264494f, 0.05914128f, 0.6418621f, 0.6561785f, 0.9323168f, 0.3208194f, 0.1080002f, 0.7909711f, 0.9066129f, 0.07437938f,
                    0.168644f, 0.9263265f, 0.7836581f, 0.2925407f, 0.4017459f, 0.8708863f, 0.2302918f, 0.1179051f, 0.566323f, 0.2197655f,
                    0.6720065f, 0.4829569f, 0.7250196f, 0.4808447f, 0.162558f, 0.02094395f, 0.4479631f, 0.4660625f, 0.07499026f, 0.9595277f,
                    0.9689569f, 0.2437385f, 0.9063064f, 0.9612485f, 0.1552267f, 0.8738869f, 0.4034871f, 0.889998f, 0.6018434f, 0.9363573f,
                    0.9090154f, 0.3759181f, 0.1682769f, 0.6516566f, 0.09333022f, 0.6322306f, 0.7840124f, 0.3221098f, 0.3149846f, 0.09530631f,
                    0.6939905f, 0.5674614f, 0.4260885f, 0.4834357f, 0.008078679f, 0.1434925f, 0.3341217f, 0.1610174f, 0.4936205f, 0.9113728f,
                    0.8728563f, 0.6419377f, 0.7159808f, 0.9470853f, 0.1054224f, 0.9249055f, 0.02002013f, 0.8224097f, 0.137314f, 0.527859f,
                    0.4673991f, 0.3402938f, 0.5160617f, 0.6299657f, 0.3107501f, 0.2960883f, 0.31468f, 0.07336306f, 0.3875145f, 0.5303273f,
                    0.2369316f, 0.1258533f, 0.1510779f, 0.9796839f, 0.2655371f, 0.4014956f, 0.8176501f, 0.4228707f, 0.9531698f, 0.01173421f,
                    0.5397652f, 0.2424698f, 0.3963775f, 0.6904705f, 0.063501f, 0.2670777f, 0.6599373f, 0.2211917f, 0.5462341f, 0.1684247f,
                    0.6122105f, 0.9616027f, 0.1847958f, 0.7871256f, 0.6279072f, 0.3536967f, 0.05139967f, 0.7961227f, 0.1726856f, 0.7119904f,
                    0.8288125f, 0.2607586f, 0.7735029f, 0.9632931f, 0.6744413f, 0.747003f, 0.4908598f, 0.7362969f, 0.6815481f, 0.7039268f,
                    0.1072554f, 0.5971494f, 0.8692399f, 0.1255798f, 0.9880937f, 0.2249294f, 0.9439163f, 0.8255911f, 0.5664647f, 0.04367234f,
                    0.636151f, 0.09348831f, 0.5271289f, 0.2190898f, 0.9181168f, 0.2753288f, 0.9410574f, 0.3639522f, 0.3517767f, 0.9118404f,
                    0.3500959f, 0.02152734f, 0.2501851f, 0.2411794f, 0.1829218f, 0.2790066f, 0.4689669f, 0.4330843f, 0.01602928f, 0.316498f,
                    0.7762179f, 0.9236404f, 0.5396436f, 0.8423073f, 0.06116927f, 0.01506109f, 0.09236284f, 0.05921598f, 0.7990319f, 0.4029778f,
                    0.4097804f, 0.2258085f, 0.229658f, 0.1290133f, 0.07583938f, 0.7353241f, 0.7336297f, 0.5544131f, 0.04517635f, 0.3991124f,
                    0.8059456f, 0.1269076f, 0.3845201f, 0.7697077f, 0.3538309f, 0.0857281f, 0.3469644f, 0.6280605f, 0.9426581f, 0.7090872f,
                    0.7559625f, 0.510832f, 0.8095619f, 0.2499668f, 0.2674544f, 0.7125105f, 0.5538447f, 0.6848216f, 0.1579205f, 0.9030557f,
                    0.182966f, 0.8818415f, 0.5649203f, 0.948799f, 0.5020601f, 0.1242874f, 0.7918693f, 0.1211718f, 0.16534f, 0.4475976f,
                    0.5453769f, 0.9145538f, 0.387908f, 0.6169169f, 0.5105524f, 0.6493104f, 0.5391203f, 0.7699359f, 0.4884765f, 0.9754412f,
                    0.6680967f, 0.4643024f, 0.1165579f, 0.08994475f, 0.6470153f, 0.8989484f, 0.4162466f, 0.9796912f, 0.8615589f, 0.3633288f,
                    0.1814794f, 0.04880812f, 0.3964926f, 0.1421206f, 0.2161464f, 0.9241041f, 0.5619872f, 0.4357212f, 0.2676476f, 0.2295435f,
                    0.2938587f, 0.2257925f, 0.4627204f, 0.4950604f, 0.1637103f, 0.8414087f, 0.122924f, 0.192645f, 0.7394144f, 0.618144f,
                    0.1733902f, 0.7839088f, 0.1963451f, 0.1824794f, 0.234959f, 0.7186636f, 0.7652836f, 0.4749756f, 0.3017836f, 0.6031116f,
                    0.7080408f, 0.8121781f, 0.2596129f, 0.8020112f, 0.2661182f, 0.4965688f, 0.5180612f, 0.2457874f, 0.4007705f, 0.5864483f,
                    0.08732314f, 0.1033991f, 0.5022883f, 0.258933f, 0.6815825f, 0.4423042f, 0.001581965f, 0.6214975f, 0.9262345f, 0.8056067f,
                    0.7760244f, 0.2236016f, 0.2402768f, 0.2434149f, 0.1899386f, 0.3975706f, 0.852463f, 0.2140132f, 0.9071617f, 0.4974828f,
                    0.1588205f, 0.08701169f, 0.1339376f, 0.664536f, 0.5215027f, 0.4816806f, 0.9661796f, 0.6607092f, 0.2289422f, 0.6671415f,
                    0.3233475f, 0.8771366f, 0.7918745f, 0.1529661f, 0.5308208f, 0.06999112f, 0.2816206f, 0.9374121f, 0.5008969f, 0.7926548f,
                    0.7170817f, 0.1437861f, 0.5487411f, 0.496177f, 0.8270873f, 0.4844392f, 0.5719013f, 0.01619804f, 0.6120726f, 0.8685477f,
                    0.6441058f, 0.304048f, 0.3386257f, 0.9032876f, 0.4276278f, 0.0003114529f, 0.9694615f, 0.8377523f, 0.7374303f, 0.1999018f,
                    0.4761246f, 0.3408728f, 0.3925552f, 0.259093f, 0.4822592f, 0.8988878f, 0.4317271f, 0.08731072f, 0.712594f, 0.1199475f,
                    0.11595f, 0.9150509f, 0.7131163f, 0.1145069f, 0.7804012f, 0.01503441f, 0.5382706f, 0.6377606f, 0.8374487f, 0.03706346f,
                    0.9097793f, 0.9499816f, 0.04863656f, 0.3603945f, 0.02303572f, 0.01929947f, 0.5385109f, 0.8885869f, 0.7253383f, 0.5305094f,
                    0.1005296f, 0.4438683f, 0.1999818f, 0.3009951f, 0.3165302f, 0.3762089f, 0.7512308f, 0.2896481f, 0.0139178f, 0.9281995f,
                    0.05271214f, 0.4845906f, 0.303604f, 0.4921252f, 0.7525977f, 0.7290549f, 0.5909317f, 0.2241189f, 0.1228865f, 0.4125934f,
                    0.4620408f, 0.3317009f, 0.0003035567f, 0.7003669f, 0.2901226f, 0.526143f, 0.2922362f, 0.0321607f, 0.2360573f, 0.4629597f,
                    0.3603768f, 0.5431402f, 0.3619724f, 0.1820846f, 0.01941788f, 0.6720816f, 0.7150691f, 0.4121212f, 0.7979767f, 0.4041923f,
                    0.2638035f, 0.2486225f, 0.6238428f, 0.9092492f, 0.9843513f, 0.4251886f, 0.6463776f, 0.5565114f, 0.6077968f, 0.2939808f,
                    0.4283677f, 0.314392f, 0.7657004f, 0.3127449f, 0.06846856f, 0.7688287f, 0.4435647f, 0.4996149f, 0.01087253f, 0.7903872f,
                    0.08397268f, 0.7190702f, 0.05359087f, 0.5509581f, 0.5678227f, 0.509572f, 0.1226182f, 0.1215194f, 0.4727073f, 0.08051604f,
                    0.0139859f, 0.1788106f, 0.4261422f, 0.7186943f, 0.1487898f, 0.2134184f, 0.707858f, 0.09105437f, 0.7160155f, 0.864934f,
                    0.8797655f, 0.7357248f, 0.4243639f, 0.9420765f, 0.03459195f, 0.0459848f, 0.7774398f, 0.04922744f, 0.1136161f, 0.2505892f,
                    0.2285169f, 0.2154541f, 0.4012486f, 0.0075895f, 0.3202196f, 0.5447334f, 0.1950316f, 0.07288472f, 0.3414265f, 0.4747793f,
                    0.3025704f, 0.5248582f, 0.08380411f, 0.5272808f, 0.2799949f, 0.2495572f, 0.8882498f, 0.04700615f, 0.1639551f, 0.8550501f,
                    0.06097065f, 0.3525104f, 0.7835994f, 0.1459386f, 0.9106217f, 0.3482479f, 0.2947063f, 0.1115144f, 0.5163662f, 0.5218379f,
                    0.7321322f, 0.07339079f, 0.00790333f, 0.2221181f, 0.8519991f, 0.7985318f, 0.777562f, 0.4185527f, 0.3984747f, 0.6040565f
                };
                // A box of side 100 centred on the origin, widened on X by aspectRatio. With an
                // aspect ratio of 16/9, X spans about -88.9 to 88.9 while Y and Z span -50 to 50.
                float boundsSize = 100f;
                MainGame.boundsA.Min.X = boundsSize * -0.5f * MainGame.aspectRatio;
                MainGame.boundsA.Min.Y = boundsSize * -0.5f;
                MainGame.boundsA.Min.Z = boundsSize * -0.5f;
                MainGame.boundsA.Max.X = boundsSize * 0.5f * MainGame.aspectRatio;
                MainGame.boundsA.Max.Y = boundsSize * 0.5f;
                MainGame.boundsA.Max.Z = boundsSize * 0.5f;
                MainGame.enemyInstances = base.Content.Load<DemoTypes.InstancedModel>("P_cube_main");
                MainGame.enemyInstances.SetInstancingTechnique(DemoTypes.InstancingTechnique.GeometryInstancing, ObjectInstanceVertex.VertexElements);
                // Sized for 12288 entries of GameObject.SizeInBytes each. The bullet stream below
                // uses the same per-entry size with 1024 entries.
                MainGame.enemyRenderer = new VertexStream(base.GraphicsDevice, GameObject.SizeInBytes * 12288, 3);
                // Runs after enemyInstances and enemyRenderer exist.
                this.InitObjectPool();
                // Only the asset name depends on LaunchDay matching SpecialDay. Both branches
                // get the same instancing setup and stream right after.
                if (MainGame.LaunchDay == MainGame.SpecialDay)
                {
                    MainGame.bulletInstances = base.Content.Load<DemoTypes.InstancedModel>("P_star_jp");
                }
                else
                {
                    MainGame.bulletInstances = base.Content.Load<DemoTypes.InstancedModel>("P_star_us");
                }
                MainGame.bulletInstances.SetInstancingTechnique(DemoTypes.InstancingTechnique.GeometryInstancing, ObjectInstanceVertex.VertexElements);
                MainGame.bulletRenderer = new VertexStream(base.GraphicsDevice, GameObject.SizeInBytes * 1024, 3);
                // Runs after bulletInstances and bulletRenderer exist.
                this.InitEffectPool();
                // Fifteen entries, indices 0 to 14, and blendFunctions holds five, indices 0 to 4.
                // Both arrays must already exist at least that large. Anything that picks a mode
                // by index depends on this exact order.
                MainGame.blendModes[0] = Blend.BlendFactor;
                MainGame.blendModes[1] = Blend.BothInverseSourceAlpha;
                MainGame.blendModes[2] = Blend.BothSourceAlpha;
                MainGame.blendModes[3] = Blend.DestinationAlpha;
                MainGame.blendModes[4] = Blend.DestinationColor;
                MainGame.blendModes[5] = Blend.InverseBlendFactor;
                MainGame.blendModes[6] = Blend.InverseDestinationAlpha;
                MainGame.blendModes[7] = Blend.InverseDestinationColor;
                MainGame.blendModes[8] = Blend.InverseSourceAlpha;
                MainGame.blendModes[9] = Blend.InverseSourceColor;
                MainGame.blendModes[10] = Blend.One;
                MainGame.blendModes[11] = Blend.SourceAlpha;
                MainGame.blendModes[12] = Blend.SourceAlphaSaturation;
                MainGame.blendModes[13] = Blend.SourceColor;
                MainGame.blendModes[14] = Blend.Zero;
                MainGame.blendFunctions[0] = BlendFunction.Add;
                MainGame.blendFunctions[1] = BlendFunction.Max;
                MainGame.blendFunctions[2] = BlendFunction.Min;
                MainGame.blendFunctions[3] = BlendFunction.ReverseSubtract;
                MainGame.blendFunctions[4] = BlendFunction.Subtract;
                // The menu is initialized first, then preset 0, 0 is applied and the active preset
                // is loaded. The menu applies its state last.
                MainGame.SaveFiles.LoadDebugMenu();
                MainGame.ApplyPreset(0, 0);
                MainGame.LoadActivePreset();
                MainGame.SaveFiles.LoadProgress();
                // The launch post is made before the record's launch day and count are updated in
                // the next two lines.
                MainGame.PostTweet(TweetEvent.Launch);
                MainGame.Save.lastlaunch = MainGame.LaunchDay;
                // Starting from the 1 set earlier in this method, the count ends at 2.
                MainGame.Save.launchcnt = MainGame.Save.launchcnt + 1;
            }
        }
    }
}
