/*
 * Runs the game's top level. The constructor fills in default settings, loads the saved ones and
 * builds the start-up report. If AUTOUPDATE is on it also checks for an update, then creates the
 * graphics device manager and registers the backdrop layers and HUD components in a fixed draw
 * order. Each XNA Update calls ProcessFrame once, or several times in a row while UseSavedSeed is
 * set. ProcessFrame advances one frame: it reads input, counts down timers, updates the stage,
 * camera, spawners, bullets and particles, then lets base.Update run the registered components.
 * Nearly all state sits in public static fields, so the other game classes share the counters,
 * flags and matrices this class drives.
 */
using DemoTypes;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using XSIXNARuntime;
using System;
using System.Collections.Generic;
using System.Management;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
namespace _3DSTG {
    public sealed partial class MainGame : Microsoft.Xna.Framework.Game {
        /// <summary>
        /// Win32 entry points from user32; CallWindowProc is what CustomWndProc uses to hand every
        /// message it does not swallow to the window procedure stored in originalWndProc.
        /// </summary>
        [DllImport("user32.dll", CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);
        [DllImport("user32.dll", CallingConvention=CallingConvention.StdCall)]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);
        [DllImport("user32.dll", CallingConvention=CallingConvention.StdCall)]
        private static extern IntPtr CallWindowProc(IntPtr lpPrevWndProc, IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
        /// <summary>
        /// Sets every option to its default first, so that SaveFiles.LoadConfig can overwrite only the
        /// values that were saved and the rest keep these defaults.
        /// </summary>
        public MainGame() {
            Config.RESOLUTION = 2;
            Config.AA = 2;
            Config.FULLSCREEN = false;
            Config.AUTOUPDATE = false;
            Config.TWEETLAUNCH = false;
            Config.TWEETFINISH = false;
            Config.TWEETRESULT = false;
            Config.TWEETONLYHISCORE = false;
            Config.INPUTTYPE = 0;
            Config.OKBUTTON = 0;
            Config.CANCELBUTTON = 1;
            Config.PAUSEBUTTON = 9;
            Config.SHOTBUTTON = 3;
            Config.LASERBUTTON = 2;
            // Overdrive and OK both default to button number 0.
            Config.OVERDRIVEBUTTON = 0;
            Config.REVOLVELBUTTON = 4;
            Config.REVOLVERBUTTON = 5;
            // The two volumes and the vibration are scale factors; ProcessFrame multiplies both
            // rumble values by Config.vibration each frame, so the default 0.5 halves them.
            Config.volume_bgm = 0.6f;
            Config.volume_se = 0.6f;
            Config.vibration = 0.5f;
            // Runs after every default is set, so saved values win and the AUTOUPDATE test just
            // below reads the loaded value, not the default.
            SaveFiles.LoadConfig();
            // The report is built before the update check and written after it, whether or not the
            // update path ran.
            BuildSystemReport();
            if (Config.AUTOUPDATE) {
                // FetchLatestVersion and PromptAndInstallUpdate run only if isOnline is still true
                // once the connection check has returned.
                CheckConnectionWithWarning();
                if (MainGame.isOnline) {
                    FetchLatestVersion();
                    PromptAndInstallUpdate();
                }
            }
            WriteReportToFile();
            try {
                // With Initialized already set, no device manager or components are created here,
                // and ProcessFrame also stops early on the same flag every frame.
                if (!MainGame.Initialized) {
                    graphics = new GraphicsDeviceManager(this);
                    // base.Content gets the root directory and is passed to the backdrop layers.
                    // The static MainGame.Content is a separate manager on the same services.
                    // Because that static field hides Game.Content, an unqualified Content in this
                    // class means the static manager, which ProcessFrame uses to load models and
                    // sounds.
                    base.Content.RootDirectory = StringTable.GetString(-1576639037);
                    MainGame.Content = new ContentManager(Services);
                    // Both shader profiles are set to 3.0, so the device manager only accepts
                    // hardware that supports shader model 3.
                    graphics.MinimumPixelShaderProfile = ShaderProfile.PS_3_0;
                    graphics.MinimumVertexShaderProfile = ShaderProfile.VS_3_0;
                    IsMouseVisible = true;
                    // A 1280 by 720 back buffer gives an aspect of 1280/720 = 1.777…, which
                    // ProcessFrame reads back from the viewport when it builds its projections.
                    graphics.PreferredBackBufferWidth = 1280;
                    graphics.PreferredBackBufferHeight = 720;
                    // Full screen is not switched here; ProcessFrame compares wantFullScreen with
                    // graphics.IsFullScreen and toggles while applyFullScreen is set.
                    if (Config.FULLSCREEN) {
                        MainGame.wantFullScreen = true;
                    }
                    // With a fixed time step XNA calls Update at its target rate. ProcessFrame
                    // counts frames (LoopCount, FadeTimer, messageTimer) rather than seconds for
                    // most of its timing.
                    IsFixedTimeStep = true;
                    // useBackgroundLayers is checked again in ProcessFrame before the per-preset
                    // spawns and scripts, so turning it off removes these layers and that logic
                    // together.
                    if (useBackgroundLayers) {
                        SkyLayer = new SkyBackdrop(this, base.Content);
                        CloudLayer = new GameSettingsProvider(this, base.Content);
                        MountainLayer = new MountainBackdrop(this, base.Content);
                        HillLayer = new EffectPresetB(this, base.Content);
                        PlayerLayer = new PlayerBackdrop(this, base.Content);
                        BulletLayer = new BulletBackdrop(this, base.Content);
                        EnemyLayer = new EffectPresetD(this, base.Content);
                        ParticleLayer = new EffectPresetC(this, base.Content);
                        ShieldLayer = new EffectPresetA(this, base.Content);
                        // XNA draws components in ascending DrawOrder, not in the order they are
                        // added: sky 100, bullets 200, hills 300, player 350, clouds 400, enemies
                        // 500, particles 550, mountains 600, shield 700. The overlays below start
                        // at 800, so every layer is drawn before any of them.
                        SkyLayer.DrawOrder = 100;
                        BulletLayer.DrawOrder = 200;
                        HillLayer.DrawOrder = 300;
                        PlayerLayer.DrawOrder = 350;
                        CloudLayer.DrawOrder = 400;
                        EnemyLayer.DrawOrder = 500;
                        ParticleLayer.DrawOrder = 550;
                        MountainLayer.DrawOrder = 600;
                        ShieldLayer.DrawOrder = 700;
                        Components.Add(SkyLayer);
                        Components.Add(CloudLayer);
                        Components.Add(MountainLayer);
                        Components.Add(HillLayer);
                        Components.Add(PlayerLayer);
                        Components.Add(BulletLayer);
                        Components.Add(EnemyLayer);
                        Components.Add(ParticleLayer);
                        Components.Add(ShieldLayer);
                    }
                    PostProcess = new SceneSelector(this);
                    scoreHud = new ScoreHud(this);
                    messageHud = new GameRenderer(this);
                    GameFlow = new GameFlowComponent(this);
                    debugMenuOverlay = new DebugMenuOverlay(this);
                    // Overlay order: score HUD 800, message HUD 900, post-process 1000, game flow
                    // 1100, debug overlay 1200, which puts the debug overlay on top.
                    messageHud.DrawOrder = 900;
                    scoreHud.DrawOrder = 800;
                    PostProcess.DrawOrder = 1000;
                    GameFlow.DrawOrder = 1100;
                    debugMenuOverlay.DrawOrder = 1200;
                    Components.Add(scoreHud);
                    Components.Add(PostProcess);
                    Components.Add(debugMenuOverlay);
                    Components.Add(messageHud);
                    // GameFlow is registered like the other components, and Update also calls
                    // GameFlow.Update itself inside its catch-up loop.
                    Components.Add(GameFlow);
                }
            }
            catch {
            }
            // antiAliasPass is created only when Config.AA is above 0; with AA 0 the static field
            // keeps its default null.
            if (Config.AA > 0) {
                antiAliasPass = new MultiSampleConfigurator(this);
                if (Config.AA == 2) {
                    multiSampleMode = MultiSampleType.FourSamples;
                }
                if (Config.AA == 1) {
                    multiSampleMode = MultiSampleType.TwoSamples;
                }
            }
            multiSampleMode = MultiSampleType.None;
        }
        /// <summary>
        /// While UseSavedSeed is on and the game is not paused, runs 2^ElapsedFrames − 1 extra
        /// frames before the normal one. ElapsedFrames 0 gives no extra frame; 3 gives 7 extra, 8
        /// frames per Update in all. Each extra frame runs a full ProcessFrame, including its
        /// base.Update.
        /// </summary>
        protected override void Update(GameTime g) {
            if (UseSavedSeed && !IsPaused) {
                // Math.Pow works in double and the result is cast to int once before the loop.
                // ElapsedFrames 2 gives 4.0, so 3 iterations.
                for (int i=(int)Math.Pow(2.0, ElapsedFrames) - 1, step=0; step < i; step++) {
                    this.ProcessFrame(g);
                    // DrawPalette runs in an extra frame only when Bombs is 0 right after that
                    // frame's ProcessFrame has returned.
                    if (Bombs == 0) {
                        DrawPalette();
                    }
                    // GameFlow is updated inside the extra frames too, so its timers keep pace with
                    // the frames that are skipped ahead.
                    GameFlow.Update(g);
                }
            }
            // This normal frame runs whether or not the catch-up loop ran, so a paused game still
            // gets exactly one ProcessFrame per Update.
            this.ProcessFrame(g);
        }
        /// <summary>
        /// Advances the game by one frame. The order matters: pause state and display mode come
        /// first, then loading, timers and input, then resets and stage logic. The mode-specific
        /// simulation and camera follow. Exit handling, audio, saving this frame's input as the
        /// previous input and base.Update come last.
        /// </summary>
        public void ProcessFrame(GameTime g) {
            // IsPaused mirrors pauseRequested at the start of every frame. Code that pauses must
            // set pauseRequested, because a value written straight to IsPaused is replaced here on
            // the next frame.
            if (pauseRequested) {
                IsPaused = true;
            }
            if (!pauseRequested) {
                IsPaused = false;
            }
            // With Initialized set the frame ends here, after the pause sync, and base.Update is
            // not reached.
            if (Initialized) {
                return;
            }
            // Toggles only when the wanted and actual states differ, so nothing happens once they
            // agree. FadeTimer 2 makes the next playing frames rebuild the colour lookup;
            // FadeTimer only counts down inside the Playing block.
            if (applyFullScreen) {
                if (wantFullScreen && !graphics.IsFullScreen) {
                    graphics.ToggleFullScreen();
                    FadeTimer = 2;
                }
                if (!wantFullScreen && graphics.IsFullScreen) {
                    graphics.ToggleFullScreen();
                    FadeTimer = 2;
                }
            }
            // Models and sounds load on the frame where LoopCount equals 5 in Loading mode. The
            // IsLoaded checks stop a second load if LoopCount is 5 again. LoopCount does not grow
            // while paused, so a pause during Loading delays the load.
            if (CurrentMode == GameMode.Loading && !Scene.IsLoaded && LoopCount == 5) {
                Scene.LoadModels(Content);
            }
            if (CurrentMode == GameMode.Loading && !soundManager.IsLoaded && LoopCount == 5) {
                soundManager.LoadContent(Content);
            }
            // Starts UpdateMenu on its own thread and clears the flag in the same frame, so one
            // request starts one thread. That thread runs alongside this loop and shares its
            // static fields. A cue is then fetched from the sound bank, kept in
            // soundManager.StartCue and played.
            if (startMenuThread) {
                Thread menuThread = new Thread(new ThreadStart(UpdateMenu));
                menuThread.Start();
                startMenuThread = false;
                soundManager.StartCue = soundManager.SoundBank.GetCue(StringTable.GetString(-1576636090));
                soundManager.StartCue.Play();
            }
            // StepTime is this frame's elapsed ticks divided by TimeScale with integer division:
            // TimeScale 1 keeps the full step and 2 halves it, rounding down.
            StepTime = TimeSpan.FromTicks(g.ElapsedGameTime.Ticks / TimeScale);
            // Rumble uses the current values scaled by Config.vibration, then each side falls by
            // 0.1 and is clamped at 0. Example: vibrationLeft 0.35 with vibration 0.5 sends 0.175;
            // later frames send from 0.25, 0.15, 0.05 and then 0.
            GamePad.SetVibration(activePlayer, vibrationLeft * Config.vibration, vibrationRight * Config.vibration);
            vibrationLeft -= 0.1f;
            vibrationRight -= 0.1f;
            if (vibrationLeft < 0f) {
                vibrationLeft = 0f;
            }
            if (vibrationRight < 0f) {
                vibrationRight = 0f;
            }
            // A pending warning waits until LoopCount passes 10, so it never shows in the first
            // frames. It is shown for 120 frames and cleared, so each request appears once.
            if (pendingWarning && LoopCount > 10) {
                SetErrorWithTimer(Dialog.Warning, 120);
                pendingWarning = false;
            }
            // These four counters fall by one per frame, paused or not, and stop at 0.
            if (messageTimer > 0) {
                messageTimer--;
            }
            if (inputDelay > 0) {
                inputDelay--;
            }
            if (GameFlow.ComboCount > 0) {
                GameFlow.ComboCount--;
            }
            if (GameFlow.SelectedIndex > 0) {
                GameFlow.SelectedIndex--;
            }
            // Input is read once per frame from activePlayer's pad and the keyboard.
            // previousGamePad and previousKeyboard change only at the end of the frame, so
            // everything in between can compare this frame with the last.
            GamePadInput = GamePad.GetState(activePlayer);
            KeyboardInput = Keyboard.GetState();
            inputController.Update(GamePadInput, KeyboardInput);
            // LoopCount counts unpaused frames only. The load at 5, the warning after 10 and the
            // colour rebuild below 10 all depend on it.
            if (!IsPaused) {
                LoopCount++;
            }
            frameEventCount = 0;
            CurrentTime = g;
            // Stage timers update every frame, paused or not, before any reset or stage logic.
            Stage.UpdateTimers();
            // A reset waits for an unpaused frame. Every subsystem is cleared and its content
            // reloaded, then Lives and Bombs go to 0. In Playing mode they become 1 later in this
            // same frame, because resetRequested is already false again, unless step mode or the
            // debug menu stops the count.
            if (!IsPaused && resetRequested) {
                Player.Reset();
                PlayerShots.ResetParticles();
                Spawner.ResetAll();
                Spawner.LoadContent(Content);
                Bosses.ResetAll();
                Bosses.LoadModels(Content);
                EnemyBullets.Reset();
                ParticleEffects.Reset();
                LoadActivePreset();
                resetRequested = false;
                Lives = 0;
                Bombs = 0;
            }
            // While playing and unpaused, Normal advances the stage by segment and Endless by
            // whole stage.
            if (CurrentMode == GameMode.Playing && ScoreDisplayMode == FillState.Normal && !IsPaused) {
                Stage.UpdateSegment();
            }
            if (CurrentMode == GameMode.Playing && ScoreDisplayMode == FillState.Endless && !IsPaused) {
                Stage.UpdateStage();
            }
            // On the Menu, Title and Ranking screens, preset 0 is reapplied every frame.
            if (CurrentMode == GameMode.Menu || CurrentMode == GameMode.Title || CurrentMode == GameMode.Ranking) {
                ApplyPreset(0, 0);
            }
            Lighting.UpdateScene();
            // While paused with the debug menu open, the colour lookup is rebuilt each frame even
            // though the Playing block below is skipped.
            if (IsDebugMenuOpen && IsPaused) {
                BuildColorLookup();
            }
            // The main simulation runs only in Playing mode, unpaused, with no reset pending.
            if (CurrentMode == GameMode.Playing && !resetRequested && !IsPaused) {
                if (!IsDebugMenuOpen && !isStepMode) {
                    // Lives and Bombs advance once per simulated frame, not in step mode and not
                    // while IsDebugMenuOpen is set. The catch-up loop in Update watches Bombs for 0, the
                    // first frame after a reset.
                    Lives++;
                    Bombs++;
                }
                // Scoring updates on every playing frame, step mode and debug menu included.
                Stage.UpdateScoring();
                // Playtime counts frames, one per simulated frame, in the counter for the current
                // run mode. Frames simulated while UseSavedSeed is on are not counted.
                if (!IsPaused && !UseSavedSeed) {
                    if (ScoreDisplayMode == FillState.Normal) {
                        Save.playtime_arcade++;
                    }
                    if (ScoreDisplayMode == FillState.Endless) {
                        Save.playtime_endless++;
                    }
                }
                if (FadeTimer > 0) {
                    FadeTimer--;
                }
                // Combo falls by one per frame while the player is alive and step mode is off. In
                // Endless past stage 100 a second decrement doubles the rate: Combo 10 at stage
                // 101 lasts 5 frames, and 9 goes 7, 5, 3, 1, 0.
                if (Combo > 0 && Player.Health > 0 && !isStepMode) {
                    Combo--;
                }
                if (Combo > 0 && Player.Health > 0 && ScoreDisplayMode == FillState.Endless && Stage.StageNumber > 100 && !isStepMode) {
                    Combo--;
                }
                // LightViewMatrix ends as a perspective projection that uses Camera.MinHeight as
                // its field of view in degrees, near 0.1 and far 3000. ProjectionMatrix uses
                // Camera.MaxHeight with far 22000.
                Camera.UpdateCamera();
                WorldMatrix = Camera.IdentityBase;
                ViewMatrix = Camera.FinalTransform;
                LightViewMatrix = Camera.SecondaryTransform;
                Camera.ScreenViewport = GraphicsDevice.Viewport;
                // The aspect comes from the live viewport, for example 1280/720 = 1.777…, so
                // projections follow the current viewport size.
                float playAspect = (float)graphics.GraphicsDevice.Viewport.Width / (float)graphics.GraphicsDevice.Viewport.Height;
                LightViewMatrix = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(Camera.MinHeight), playAspect, 0.1f, 3000f);
                ProjectionMatrix = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(Camera.MaxHeight), playAspect, 0.1f, 22000f);
                Player.HandleMovement();
                soundManager.Update();
                Camera.Update();
                // In step mode HandleInput runs once per frame, after the camera update.
                if (isStepMode) {
                    HandleInput(g);
                }
                // Both lighting values come from ComputePerspectiveRatio: Position2D from the
                // shadow near and far values, Scale2D from Margin and Elevation.
                Lighting.Position2D = ComputePerspectiveRatio(Lighting.ShadowNear, Lighting.ShadowFar);
                Lighting.Scale2D = ComputePerspectiveRatio(Lighting.Margin, Lighting.Elevation);
                // New spawns stop in step mode and while IsDebugMenuOpen is set, but objects that
                // already exist keep moving below.
                if (!IsDebugMenuOpen && !isStepMode) {
                    Spawner.UpdateSpawning();
                }
                // The rest of the world updates in this order each playing frame: scheduled bosses
                // appear, targets move, enemy bullets move, the environment spawns, bosses update.
                // Player shots spawn only while Stage.ShakeTimer is above 0, before collisions are
                // applied.
                Bosses.SpawnScheduled();
                Spawner.MoveTargets();
                EnemyBullets.UpdateBullets();
                Scene.SpawnEnvironment();
                Bosses.UpdateAll();
                if (Stage.ShakeTimer > 0) {
                    Player.SpawnShots();
                }
                PlayerShots.ApplyCollisions();
                GameEffects.UpdateProjectiles();
                // The respawn timer runs even while Health is 0; aiming updates only while the
                // player is alive.
                Player.UpdateRespawnTimer();
                if (Player.Health > 0) {
                    Player.UpdateAim();
                }
                // Rewinds the particle cursor to slot 0 once no particle is live, so the next
                // spawn searches from the beginning.
                if (ParticleEffects.ActiveCount == 0) {
                    ParticleEffects.ParticleCount = 0;
                }
                ParticleEffects.Update();
                // In Normal mode while Combo is above 0, SpawnObject runs 110 times per frame with
                // argument 2, each time at a fresh GetOrbitPosition result.
                if (ScoreDisplayMode == FillState.Normal && Combo > 0) {
                    for (int n = 0; n < 110; n++) {
                        SpawnObject(GetOrbitPosition(), 2);
                    }
                }
                if (useBackgroundLayers) {
                    // Ordinary enemy groups appear everywhere except boss, end and bonus presets.
                    // The bonus preset spawns particles instead, and the boss preset a single
                    // shot.
                    if (ActivePreset != MenuKind.Stage7 && ActivePreset != MenuKind.Stage8 && ActivePreset != MenuKind.Stage2) {
                        SpawnEnemyGroup();
                    }
                    if (ActivePreset == MenuKind.Stage2) {
                        SpawnParticles();
                    }
                    if (ActivePreset == MenuKind.Stage7) {
                        SpawnSingleShot();
                    }
                    UpdateScripts(g);
                }
                // The colour lookup is rebuilt during the first 10 frames, during a fade and
                // during IsDebugMenuOpen, while the picture is settling.
                if (LoopCount < 10 || FadeTimer > 0 || IsDebugMenuOpen) {
                    BuildColorLookup();
                }
                // Loop is forced off on animation entries 1 and 2 every playing frame, so
                // MainEffects must be loaded with at least three entries before play starts.
                MainEffects.AnimationContents[1].Loop = false;
                MainEffects.AnimationContents[2].Loop = false;
                // elapsedSeconds comes from the real elapsed time, not StepTime, so TimeScale does
                // not slow the object and effect updates.
                elapsedSeconds = (float)g.ElapsedGameTime.TotalSeconds;
                // Object and effect updates are skipped while their counts are 0.
                if (InstanceCount > 0) {
                    UpdateObjects(elapsedSeconds);
                }
                if (EffectCount > 0) {
                    UpdateEffects(elapsedSeconds);
                }
            }
            // The non-play screens run their own camera pass with a fixed 90-degree field of view,
            // a far plane of 20000 instead of 22000, and a colour lookup rebuild every frame.
            // Unlike the play block, nothing here checks IsPaused.
            if (CurrentMode == GameMode.Menu || CurrentMode == GameMode.Title || CurrentMode == GameMode.Option || CurrentMode == GameMode.Ranking
                || CurrentMode == GameMode.Replay || CurrentMode == GameMode.Tutorial || CurrentMode == GameMode.Credits || CurrentMode == GameMode.Result) {
                Camera.MaxHeight = 90f;
                // A saved background brightness below 0.7 is reset to 1 on these screens: 0.5
                // becomes 1, while 0.8 is kept.
                if (Save.bgbright < 0.7f) {
                    Save.bgbright = 1f;
                }
                Camera.UpdateCamera();
                WorldMatrix = Camera.IdentityBase;
                ViewMatrix = Camera.FinalTransform;
                LightViewMatrix = Camera.SecondaryTransform;
                float menuAspect = (float)graphics.GraphicsDevice.Viewport.Width / (float)graphics.GraphicsDevice.Viewport.Height;
                LightViewMatrix = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(Camera.MinHeight), menuAspect, 0.1f, 3000f);
                ProjectionMatrix = Matrix.CreatePerspectiveFieldOfView(MathHelper.ToRadians(Camera.MaxHeight), menuAspect, 0.1f, 20000f);
                Camera.Update();
                if (isStepMode) {
                    HandleInput(g);
                }
                Lighting.Position2D = ComputePerspectiveRatio(Lighting.ShadowNear, Lighting.ShadowFar);
                Lighting.Scale2D = ComputePerspectiveRatio(Lighting.Margin, Lighting.Elevation);
                BuildColorLookup();
                elapsedSeconds = (float)g.ElapsedGameTime.TotalSeconds;
            }
            // The first frame with Escape (or a quit request) only arms exitRequested. The game exits
            // on a later frame when the condition holds again, so holding Escape quits on the next
            // frame. The flag is never cleared.
            if (KeyboardInput.IsKeyDown(Keys.Escape) || GameFlow.IsQuitRequested) {
                if (exitRequested) {
                    Exit();
                } else {
                    exitRequested = true;
                }
            }
            // The audio engine is updated here only outside Loading and Playing. In Playing,
            // soundManager.Update runs inside the simulation block instead; in Loading neither
            // runs.
            if (CurrentMode != GameMode.Loading && CurrentMode != GameMode.Playing) {
                soundManager.AudioEngine.Update();
            }
            // Saved after every check so the next frame can tell a fresh press from a held one.
            previousKeyboard = KeyboardInput;
            previousGamePad = GamePadInput;
            // base.Update runs the registered components after this frame's game state is settled.
            base.Update(g);
        }
        private static GameState gameState;
        public static SpriteBatch SpriteBatcher;
        public static new ContentManager Content;
        public static Microsoft.DirectX.DirectInput.Device[] InputDevices;
        public static bool isPaused = false;
        public static bool isLoading = false;
        public static int LocaleId;
        private static bool isContentLoaded = true;
        private bool firstRun = true;
        public static bool startMenuThread = false;
        public static int tempInt36 = 0;
        /// <summary>
        /// When set, Update runs the catch-up frames, and ProcessFrame leaves the playtime counters
        /// alone.
        /// </summary>
        public static bool UseSavedSeed = false;
        public static bool flag1 = false;
        /// <summary>
        /// If set before construction, no device or components are created; once set, ProcessFrame
        /// stops after the pause sync each frame.
        /// </summary>
        public static bool Initialized = false;
        /// <summary>
        /// Lets ProcessFrame bring the display mode into line with wantFullScreen on each frame.
        /// </summary>
        public static bool applyFullScreen = true;
        public static bool wantFullScreen = false;
        public static bool flag2 = false;
        public static int PlayTimeSeconds = 0;
        public static string statusText = string.Empty;
        /// <summary>
        /// Exponent for the frames per Update while UseSavedSeed is on: 0 gives one frame, 1 two, 2
        /// four, 3 eight.
        /// </summary>
        public static int ElapsedFrames = 0;
        /// <summary>
        /// Pause switch for other code to set; IsPaused copies it at the start of every
        /// ProcessFrame.
        /// </summary>
        public static bool pauseRequested = false;
        public static bool isOnline = true;
        public static bool flag3 = true;
        public static string[] commandLineArgs;
        public static string infoText = string.Empty;
        public static bool pendingWarning = false;
        private static bool exitRequested = false;
        public static int ShortLocalIndex = 10000;
        public static int InfiniteLocalIndex = 10000;
        public static bool flag4 = false;
        public static int tempInt35 = 0;
        public static bool flag5 = true;
        /// <summary>
        /// Day of the year, 1 to 366, read once when the static fields are initialised.
        /// </summary>
        public static int LaunchDay = DateTime.Now.DayOfYear;
        public static int SpecialDay = 45;
        private GraphicsDeviceManager graphics;
        private readonly SingleInstanceGuard instanceGuard = new SingleInstanceGuard();
        public static PlayerIndex activePlayer = PlayerIndex.One;
        /// <summary>
        /// Full DirectInput axis travel used with JoystickDeadZone; 1900 of 10000 is 19% of the
        /// travel.
        /// </summary>
        public static int AxisRange = 10000;
        /// <summary>
        /// DirectInput axis travel (of AxisRange) below which the joystick reads as centred.
        /// </summary>
        public static int JoystickDeadZone = 1900;
        /// <summary>
        /// Counted down by one per frame to 0 in ProcessFrame, paused or not.
        /// </summary>
        public static int inputDelay = 0;
        /// <summary>
        /// Save and Config exist as soon as the class is used, so the constructor can write Config
        /// fields before LoadConfig runs.
        /// </summary>
        public static SaveData Save = new SaveData();
        public static ConfigData Config = new ConfigData();
        public static int paramInt3 = 40000;
        public static int paramInt4 = 320000;
        public static StageProgress stageProgress = new StageProgress();
        public static int Phase = 0;
        public static bool flag6 = false;
        public static int messageTimer = 0;
        public static int GroupCount = 11;
        public static int ItemCount = 6;
        public static int MaterialRows = 50;
        public static int MaterialColumns = 1;
        public static DebugMenuData DebugMenu = new DebugMenuData();
        public static bool flag7 = false;
        public static bool flag8 = false;
        /// <summary>
        /// Counts down each playing frame, twice as fast past stage 100 in Endless. While it is
        /// above 0 in Normal mode, 110 orbit spawns happen per frame.
        /// </summary>
        public static int Combo = 0;
        public static string messageText = string.Empty;
        public static bool useBackgroundLayers = true;
        public static DebugMenuDataUnique ActiveSettings;
        public static int FrameCounter;
        public static int HitCount;
        public static int creditCount;
        public static int MissCount;
        /// <summary>
        /// ProcessFrame treats Lives and Bombs as frame counters: both are zeroed on reset and each
        /// gains one per simulated playing frame outside step mode and the debug menu.
        /// </summary>
        public static int Lives = 0;
        public static int Bombs = 0;
        public static List<uint> SeedHistory;
        /// <summary>
        /// Chooses the per-frame spawns in ProcessFrame: Stage2 spawns particles, Stage7 a single
        /// shot, Stage8 no extra spawn, and every other value an enemy group.
        /// </summary>
        public static MenuKind ActivePreset = MenuKind.None;
        public static int ActiveIndex = 0;
        public static bool flag9 = false;
        /// <summary>
        /// Handled at the next unpaused ProcessFrame, which resets and reloads every subsystem and
        /// then clears it.
        /// </summary>
        public static bool resetRequested = false;
        public static int tempInt32 = 0;
        /// <summary>
        /// Copied from pauseRequested each frame; play logic, LoopCount and stage updates all skip
        /// while it is set.
        /// </summary>
        public static bool IsPaused = false;
        public static float elapsedSeconds;
        public static GameTime CurrentTime;
        /// <summary>
        /// π/180 to seven places, so degrees times degToRad gives radians.
        /// </summary>
        private float degToRad = 0.01745329f;
        public static float FieldOfView;
        private bool renderFlagA = true;
        private bool renderFlagB = true;
        /// <summary>
        /// Six-decimal constants; TwoPi is exactly twice Pi, and both sit slightly below the true
        /// values.
        /// </summary>
        public static float Pi = 3.141592f;
        public static float TwoPi = 6.283184f;
        /// <summary>
        /// The screen being shown. The numbers are fixed because GameFlowComponent.DrawGameScreen
        /// compares (int)CurrentMode with them. Loading is the device-select screen after the
        /// title, where models and sounds load; Result follows the end of a run.
        /// </summary>
        public enum GameMode {
            Loading = 0,
            Title = 1,
            Menu = 2,
            /// <summary>
            /// The numbers have gaps (3, 7, 9, 10), so casting one of those to GameMode gives an
            /// unnamed value.
            /// </summary>
            Playing = 4,
            Result = 5,
            Ranking = 6,
            Replay = 8,
            Tutorial = 11,
            Credits = 12,
            Option = 13
        }
        /// <summary>
        /// The run mode: Normal is the short arcade run that moves by segment, Endless moves by
        /// stage. Code compares it with 0 and casts it to the score board kind.
        /// </summary>
        public enum FillState {
            Normal = 0,
            Endless = 1
        }
        /// <summary>
        /// The stage preset, also the row of DebugMenu.dbd (GroupCount rows) and the index into
        /// textureFrames and slotIndices. None is the menu preset; Endless picks Stage1..Stage10
        /// as (MenuKind)(ShuffledOrder[i] + 1).
        /// </summary>
        public enum MenuKind {
            None = 0,
            Stage1,
            Stage2,
            Stage3,
            Stage4,
            Stage5,
            Stage6,
            Stage7,
            Stage8,
            Stage9,
            Stage10
        }
        /// <summary>
        /// Read several times in each ProcessFrame to choose between the loading, play and
        /// menu-screen branches.
        /// </summary>
        public static GameMode CurrentMode;
        /// <summary>
        /// Normal selects segment updates and arcade playtime. Endless selects stage updates,
        /// endless playtime and the faster combo decay past stage 100.
        /// </summary>
        public static FillState ScoreDisplayMode;
        /// <summary>
        /// Frames since the current screen (or the pause menu) was entered. Screens clear it
        /// when they switch, and their input waits until it passes 10.
        /// </summary>
        public static int StateFrame = 0;
        /// <summary>
        /// Enemy spawning is allowed: StageController sets it in the middle of a segment or
        /// stage and clears it near the ends.
        /// </summary>
        public static bool imod = false;
        /// <summary>
        /// Length of stageProgress.Values, one entry per MenuKind value.
        /// </summary>
        public static int stageCount = 11;
        public static bool DataファイルをCheckする = false;
        /// <summary>
        /// Set by Draw while playing with Save.multiwindow on; SceneSelector then keeps the
        /// frame trail in TrailTextures.
        /// </summary>
        public static bool MultiScreen = false;
        public static bool UseEnglish = false;
        public static bool CanSwitchLanguage = false;
        /// <summary>
        /// Shows the bound button numbers beside the key config labels.
        /// </summary>
        public static bool ShowBindings = true;
        /// <summary>
        /// Shows the help strip under the menus.
        /// </summary>
        public static bool ShowHelpStrip = false;
        /// <summary>
        /// Number of names in commandLineArgs that the ranking filter compares.
        /// </summary>
        public static int CommandLineCount = 0;
        /// <summary>
        /// Kind, move pattern and option of the debug spawn in DebugMenuOverlay.
        /// </summary>
        public static int StageNumber = 0;
        public static int AreaNumber = 0;
        public static int ModeNumber = 0;
        /// <summary>
        /// Grows from 0 to 1 as the debug overlay panel opens.
        /// </summary>
        public static float crop = 0f;
        public static int[] slotIndices;
        public static int[] ShuffledOrder;
        public static Vector3 CameraPosition;
        public static Vector3 CameraTarget;
        public static bool IsPlayback = true;
        public static float PlaybackSpeed = 1f;
        public static XSISASContainer ModelTransform = new XSISASContainer();
        public static AnimatedModel playerShip;
        public static SpriteFont titleFont;
        private TimeSpan SpawnTimer = TimeSpan.Zero;
        public static int tempInt33 = 0;
        private System.Random random = new System.Random();
        private SpriteBatch uiSpriteBatch;
        public static int tempInt34 = 0;
        /// <summary>
        /// Divisor for StepTime, so it must be at least 1; ProcessFrame divides the frame's ticks
        /// by it.
        /// </summary>
        public static int TimeScale = 1;
        private static float aspectRatio;
        public static MultiSampleConfigurator antiAliasPass;
        public static RenderTarget2D sceneTargetMain;
        public static RenderTarget2D ScreenTarget;
        public static RenderTarget2D ReflectionTarget;
        public static RenderTarget2D sceneTargetDepthA;
        public static RenderTarget2D sceneTargetDepthB;
        public static RenderTarget2D sceneTargetPost;
        public static DepthStencilBuffer depthBufferMain;
        public static DepthStencilBuffer depthBufferAux;
        public static GameBase SkyLayer;
        public static GameBase CloudLayer;
        public static GameBase MountainLayer;
        public static GameBase HillLayer;
        public static GameBase PlayerLayer;
        public static GameBase BulletLayer;
        public static GameBase EnemyLayer;
        public static GameBase ParticleLayer;
        public static GameBase ShieldLayer;
        public static List<ParticleBurst2> Scripts = new List<ParticleBurst2>();
        public static Texture2D whiteTexture;
        public static ModelRenderer EffectRenderer;
        private static TitleScreen titleScreen;
        public static SceneSelector PostProcess;
        private ScoreHud scoreHud;
        private GameRenderer messageHud;
        public static GameFlowComponent GameFlow;
        public static DebugMenuOverlay debugMenuOverlay;
        public static GamePadState GamePadInput;
        public static GamePadState previousGamePad;
        public static KeyboardState KeyboardInput;
        public static KeyboardState previousKeyboard;
        public static InputState inputState;
        /// <summary>
        /// Held-frame counts of the buttons mapped in Config (0 when up, 1 on the first frame
        /// down), set by InputController; the Prev copies hold last frame's values.
        /// </summary>
        public static int OkFrames = 0;
        public static int CancelFrames = 0;
        public static int PauseFrames = 0;
        public static int PrevOkFrames = 0;
        public static int PrevCancelFrames = 0;
        public static int PrevPauseFrames = 0;
        public static int ShotFrames = 0;
        public static int LaserFrames = 0;
        public static int OverdriveFrames = 0;
        /// <summary>
        /// Revolve strength, 0 to 1 (trigger travel, or 1 for a button).
        /// </summary>
        public static float RevolveLeft = 0f;
        public static float RevolveRight = 0f;
        /// <summary>
        /// Frames left before the P key is taken again.
        /// </summary>
        public static int HotkeyCooldown = 0;
        public static float PrevRevolveLeft = 0f;
        public static float PrevRevolveRight = 0f;
        public static int RevolveLeftFrames = 0;
        public static int RevolveRightFrames = 0;
        public static bool InputLocked = false;
        public static bool IsFrozen = false;
        /// <summary>
        /// Set while the button setup and name entry must be gone through again; the start-up
        /// screen then opens the settings instead of the main menu.
        /// </summary>
        public static bool IsNameReentry = false;
        public static int RecoilFrames = 0;
        public static float RecoilAmount = 0f;
        public static MouseState mouseState;
        public static float vibrationLeft = 0f;
        public static float vibrationRight = 0f;
        public static System.Random RandomSource = new System.Random();
        public static float[] CurrentToneFx = new float[5];
        public static float[] CurrentToneFy = new float[5];
        public static float[] CurrentToneRx = new float[5];
        public static float[] CurrentToneRy = new float[5];
        public static float[] CurrentToneGx = new float[5];
        public static float[] CurrentToneGy = new float[5];
        public static float[] CurrentToneBx = new float[5];
        public static float[] CurrentToneBy = new float[5];
        public static float shakeStrength;
        public static float CurveScratch;
        public static float[] LutA = new float[256];
        public static float[] LutB = new float[256];
        public static float[] LutC = new float[256];
        public static float[] LutD = new float[256];
        /// <summary>
        /// Set to 2 when the display mode toggles. While above 0 in play, the colour lookup is
        /// rebuilt each frame and the timer falls by one.
        /// </summary>
        public static int FadeTimer = 0;
        public static float tempFloat5 = 0f;
        /// <summary>
        /// While set during play, new spawns and the Lives/Bombs count stop, and the colour lookup
        /// is rebuilt every frame.
        /// </summary>
        public static bool IsDebugMenuOpen = false;
        /// <summary>
        /// In step mode spawning, combo decay and the Lives/Bombs count stop, and HandleInput runs
        /// each frame after the camera update.
        /// </summary>
        public static bool isStepMode = false;
        public Vector3 lookOffset = new Vector3(0f, 0f, 0f);
        public Vector2 screenOffset = new Vector2(0f, 0f);
        public Vector3 playerOffset = new Vector3(0f, 0f, 0f);
        public bool isDemoMode = false;
        public static float tempFloat6 = 0f;
        public static int DrawMode = 0;
        public static int SpawnCount = 0;
        public static float tempFloat7 = 0f;
        public static float tempFloat8 = 0f;
        public static float BlendAmount = 0f;
        public static Blend[] blendModes = new Blend[15];
        public static BlendFunction[] blendFunctions = new BlendFunction[5];
        public static int tempInt13 = 0;
        public static int tempInt14 = 0;
        public static int tempInt15 = 0;
        public static float tempFloat9 = 0f;
        public static float tempFloat10 = 0f;
        public static float tempFloat11 = 0f;
        public static float tempFloat12 = 0f;
        public static float tempFloat13 = 0f;
        public static float tempFloat14 = 0f;
        public static float tempFloat15 = 0f;
        public static int tempInt16 = 0;
        public static int tempInt17 = 0;
        public static int tempInt18 = 0;
        public static int tempInt19 = 0;
        public static int tempInt20 = 0;
        public static int tempInt21 = 0;
        public static int tempInt22 = 0;
        /// <summary>
        /// Reset to 0 near the start of every ProcessFrame.
        /// </summary>
        public static int frameEventCount = 0;
        public static int tempInt23 = 0;
        private DebugSample.DebugManager debugManager = null;
        public static bool flag10 = false;
        public static float paramFloat1 = 5f;
        public static float paramFloat2 = 2f;
        public static float paramFloat3 = 1.5f;
        public static float paramFloat4 = 6f;
        public static int tempInt24 = 0;
        public static int tempInt25 = 0;
        public static int tempInt26 = 0;
        public static int Score = 0;
        /// <summary>
        /// Each game system is one static instance created with the class. ProcessFrame drives them
        /// in a fixed order and resets them all together on resetRequested.
        /// </summary>
        public static EnemySpawner Spawner = new EnemySpawner();
        public static EnemyManager Bosses = new EnemyManager();
        public static ParticleSystem PlayerShots = new ParticleSystem();
        public static BulletPool EnemyBullets = new BulletPool();
        public static GameEffectsManager GameEffects = new GameEffectsManager();
        public static ParticlePool ParticleEffects = new ParticlePool();
        public static InputController inputController = new InputController();
        public static SoundManager soundManager = new SoundManager();
        public static StageController Stage = new StageController();
        public static EmptyGame emptyGame = new EmptyGame();
        public static SaveGame SaveFiles = new SaveGame();
        public static AchievementTracker achievements = new AchievementTracker();
        public static CameraRig Camera = new CameraRig();
        public static SceneLighting Lighting = new SceneLighting();
        public static SceneRenderer Scene = new SceneRenderer();
        public static BannedWordList BannedWords = new BannedWordList();
        public static int StartFrame = 0;
        public static int ResetFrame = 0;
        public static PlayerShip Player;
        public static bool flag11 = false;
        public static Model ShipMesh;
        public static Model bossModel;
        public static AnimatedModel fontAtlasA;
        public static AnimatedModel MainEffects;
        public static int InstanceCount = 0;
        private Vector3 lookTarget = new Vector3(0f, 0f, 0f);
        public static Vector3 cameraLook = new Vector3(0f, 0f, 0f);
        public static BoundingBox boundsA = new BoundingBox();
        public static GameObject[] InstancedObjects;
        private static DemoTypes.InstancedModel enemyInstances;
        private static VertexStream enemyRenderer;
        public static int EffectCount = 0;
        public static GameObject[] Effects;
        private static DemoTypes.InstancedModel bulletInstances;
        private static VertexStream bulletRenderer;
        public static BoundingBox boundsB = new BoundingBox();
        /// <summary>
        /// Instance buffers are sized once per MainGame: 0x3000 (12288) enemy entries and 0x400
        /// (1024) bullet entries.
        /// </summary>
        private ObjectInstanceVertex[] enemyInstanceData = new ObjectInstanceVertex[0x3000];
        private ObjectInstanceVertex[] bulletInstanceData = new ObjectInstanceVertex[0x400];
        public static Texture2D textureBackdrop;
        public static Texture2D stripeTexture;
        public static Texture2D glowTexture;
        public static Texture2D[] textureFrames;
        public static Texture2D dangerTexture;
        public static Texture2D PaletteTexture;
        public static Texture2D heartGaugeTexture;
        public static Texture2D deathEffectTexture;
        public static Texture2D logoTexture;
        public static Texture2D logoInstrumentsTexture;
        public static Texture2D voluceTexture;
        public static Texture2D spotlightTexture;
        public static Texture2D ttEffectTexture;
        public static Texture2D godrayEffectTexture;
        public static Texture2D godrayTexture;
        public static Texture2D godrayNormalTexture;
        public static Texture2D streaksTexture;
        public static Texture2D imageVignetteTexture;
        public static Texture2D effectVignetteTexture;
        public static Texture2D effectVignetteWhiteTexture;
        public static Texture2D gaugeTexture;
        public static Texture2D reticuleLockTexture;
        public static Texture2D symbolTexture;
        public static Texture2D bulletBlackTexture;
        public static Texture2D bulletTracerTexture;
        public static Texture2D bulletTracerOrangeTexture;
        public static Texture2D bulletHitAltTexture;
        public static Texture2D hitSparkTexture;
        public static Texture2D hitFlareTexture;
        public static Texture2D checkTexture;
        public static Texture2D streaksAltTexture;
        public static Texture2D hitLineTexture;
        public static Texture2D hitSparkAltTexture;
        public static Texture2D[] bulletEffectTextures = new Texture2D[6];
        public static Texture2D gradientTexture;
        public static Texture2D gaugeAltTexture;
        public static Texture2D barrierTexture;
        public static Texture2D lightTexture;
        public static Texture2D lightRedTexture;
        public static Texture2D lightBlueTexture;
        public static Texture2D lightGreenTexture;
        public static Texture2D emissionTexture;
        public static Texture2D ringTexture;
        /// <summary>
        /// Colour picker pieces drawn by DebugMenuOverlay. Nothing loads them.
        /// </summary>
        public static Texture2D colorPanel;
        public static Texture2D rgtri;
        public static Texture2D rgtriColor;
        public static Texture2D thumb;
        public static Texture2D svThumb;
        /// <summary>
        /// Sixty slots, so the trail holds at most the last 60 captured frames.
        /// </summary>
        public static Texture2D[] TrailTextures = new Texture2D[60];
        /// <summary>
        /// Next slot of TrailTextures to write; SceneSelector wraps it after 59.
        /// </summary>
        public static int TrailIndex = 0;
        public static int tempInt27 = 0;
        public static int tempInt28 = 0;
        public static Effect effectMain;
        public static Effect effectPost;
        public static Effect effectEmitter;
        public static MultiSampleType multiSampleMode = MultiSampleType.None;
        public static float paramFloat5 = -300f;
        public static bool IsRenderingReflection = false;
        public static float[] noiseTable;
        public static int NoiseIndex = 0;
        public static int tempInt29 = 0;
        public static float CurrentBloomThreshold = 0.25f;
        public static float CurrentBlurAmount = 2f;
        public static float CurrentBloomIntensity = 1.25f;
        public static float CurrentBaseIntensity = 1f;
        public static float CurrentBloomSaturation = 1f;
        public static float CurrentBaseSaturation = 1f;
        public static Texture2D overlayTexture;
        public static Matrix WorldMatrix = Matrix.Identity;
        /// <summary>
        /// Starting view from (0, 5, −10) toward the origin with Y up; the play and menu-screen
        /// branches of ProcessFrame replace it from the camera rig.
        /// </summary>
        public static Matrix ViewMatrix = Matrix.CreateLookAt(new Vector3(0f, 5f, -10f), new Vector3(0f, 0f, 0f), new Vector3(0f, 1f, 0f));
        public static Matrix LightViewMatrix;
        public static Matrix ProjectionMatrix;
        public static Matrix ReflectedWorld;
        public static Plane ReflectionPlane = new Plane();
        public static float ShakeAmount = 0f;
        public static BoundingFrustum frustumNear;
        public static BoundingFrustum frustumFar;
        public static TimeSpan StepTime;
        public static Matrix[] BoneTransforms;
        public static Matrix[] BoneMatrices = new Matrix[80];
        public static Vector3 vectorA = new Vector3(0f, 0f, 0f);
        public static Vector3 vectorB = new Vector3(0f, 0f, 0f);
        public static Vector3 vectorC = new Vector3(0f, 0f, 0f);
        public static int paramInt5 = 3;
        public static float tempFloat16 = 0f;
        public static Color clearColor = new Color((byte)255, (byte)255, (byte)255, (byte)255);
        /// <summary>
        /// Frames counted while unpaused since start; the loading step, the warning delay and the
        /// colour rebuild window all read it.
        /// </summary>
        public static int LoopCount = 0;
        public static string inputText = string.Empty;
        public static int tempInt30 = 0;
        public static SpriteFont fontSmall;
        public static SpriteFont fontLarge;
        private Color overlayTint = new Color((byte)125, (byte)125, (byte)125, (byte)125);
        private static VertexBuffer VertexData = null;
        private static BasicEffect basicEffect = null;
        public static VertexPositionColor[] Vertices = new VertexPositionColor[8192];
        public static int PlayerSlot = 1001;
        public static char[] textCharBuffer = StringTable.GetString(-1576643431).ToCharArray();
        private string keyNameA = StringTable.GetString(-1576639076);
        public static string keyNameC = StringTable.GetString(-1576643405);
        public static int tempInt31 = 0;
        public static bool flag12 = false;
        private string keyNameB = StringTable.GetString(-1576639055);
        private string[] debugLines = new string[20];
        private int vertexCount;
        private StringBuilder debugBuilder = new StringBuilder();
        public static char[][] textLinesA;
        public static char[][] textLinesB;
        public static char[][] textLinesC;
        public static string[] messageLines = new string[2000];
        private static VertexDeclaration vertexDeclaration = null;
        /// <summary>
        /// CustomWndProc passes every message it does not swallow to this procedure, so it must
        /// hold a valid window procedure before CustomWndProc receives messages.
        /// </summary>
        private static IntPtr originalWndProc;
        /// <summary>
        /// For WM_SYSCOMMAND (0x112) it masks wParam with 0xFFF0. It swallows SC_SCREENSAVE
        /// (0xF130) and SC_KEYMENU (0xF100) by returning zero, so the screen saver is not started
        /// and the window menu is not opened from the keyboard. Every other message goes to
        /// originalWndProc through CallWindowProc, and that result is returned unchanged.
        /// </summary>
        private static IntPtr CustomWndProc(IntPtr g, uint i, IntPtr s, IntPtr x) {
            if (i==0x112u) {
                if ((s.ToInt32() & 0xfff0) == 0xf130 || (s.ToInt32() & 0xfff0) == 0xf100) {
                    return IntPtr.Zero;
                }
            }
            IntPtr result=CallWindowProc(originalWndProc, g, i, s, x);
            return result;
        }
    }
}
