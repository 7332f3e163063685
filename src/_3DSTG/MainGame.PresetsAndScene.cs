/*
 * Moves the render tuning values (tone-curve points, bloom, light, shadow, hemisphere and fog
 * settings) between the live ActiveSettings and preset slots in DebugMenu.dbd, or rebuilds them
 * from fixed values, and draws a reflection pass and the main scene. LoadPreset and SavePreset
 * mirror each other over the same fields, and ResetDefaults allocates the fresh arrays that both
 * later copy into or out of. DrawReflection renders selected models into ReflectionTarget and then
 * restores render target 0. DrawScene draws instanced enemies and bullets, the player, hit
 * sprites, bosses and the scene, and on Stage3 and Stage10 switches EffectRenderer on for the
 * stage model. The noise helpers share one static cursor into noiseTable.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using DemoTypes;
using System.Xml.Serialization;

namespace _3DSTG
{
    public sealed partial class MainGame : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Copies preset slot dbd[group][index] into ActiveSettings field by field. Array fields go
        /// through Array.Copy into the arrays ActiveSettings already holds, so both sides need at
        /// least 5 tone entries and 3 light entries or Array.Copy throws. An out-of-range group or
        /// index throws on the first statement, before anything is copied.
        /// </summary>
        public static void LoadPreset(int group, int index)
        {
            Array.Copy(DebugMenu.dbd[group][index].tonefx, ActiveSettings.tonefx, 5);
            Array.Copy(DebugMenu.dbd[group][index].tonefy, ActiveSettings.tonefy, 5);
            Array.Copy(DebugMenu.dbd[group][index].tonerx, ActiveSettings.tonerx, 5);
            Array.Copy(DebugMenu.dbd[group][index].tonery, ActiveSettings.tonery, 5);
            Array.Copy(DebugMenu.dbd[group][index].tonegx, ActiveSettings.tonegx, 5);
            Array.Copy(DebugMenu.dbd[group][index].tonegy, ActiveSettings.tonegy, 5);
            Array.Copy(DebugMenu.dbd[group][index].tonebx, ActiveSettings.tonebx, 5);
            Array.Copy(DebugMenu.dbd[group][index].toneby, ActiveSettings.toneby, 5);

            ActiveSettings.gBloomThreshold = DebugMenu.dbd[group][index].gBloomThreshold;
            ActiveSettings.gBlurAmount = DebugMenu.dbd[group][index].gBlurAmount;
            ActiveSettings.gBloomIntensity = DebugMenu.dbd[group][index].gBloomIntensity;
            ActiveSettings.gBaseIntensity = DebugMenu.dbd[group][index].gBaseIntensity;
            ActiveSettings.gBloomSaturation = DebugMenu.dbd[group][index].gBloomSaturation;
            ActiveSettings.gBaseSaturation = DebugMenu.dbd[group][index].gBaseSaturation;

            // Three entries are copied per light group, the same count ResetDefaults allocates for
            // chlight and bglight.
            Array.Copy(DebugMenu.dbd[group][index].chlight, ActiveSettings.chlight, 3);
            Array.Copy(DebugMenu.dbd[group][index].bglight, ActiveSettings.bglight, 3);
            ActiveSettings.shlight = DebugMenu.dbd[group][index].shlight;
            ActiveSettings.lightDistance = DebugMenu.dbd[group][index].lightDistance;
            ActiveSettings.shadowMaxDepth = DebugMenu.dbd[group][index].shadowMaxDepth;
            ActiveSettings.shadowperspective = DebugMenu.dbd[group][index].shadowperspective;
            ActiveSettings.chhemi_skycolor = DebugMenu.dbd[group][index].chhemi_skycolor;
            ActiveSettings.chhemi_groundcolor = DebugMenu.dbd[group][index].chhemi_groundcolor;
            ActiveSettings.bghemi_skycolor = DebugMenu.dbd[group][index].bghemi_skycolor;
            ActiveSettings.bghemi_groundcolor = DebugMenu.dbd[group][index].bghemi_groundcolor;

            // Fog carries the near and far distances and the HSV values only; dfogcolor and
            // hfogcolor keep whatever ActiveSettings already held.
            ActiveSettings.dfog_near = DebugMenu.dbd[group][index].dfog_near;
            ActiveSettings.dfog_far = DebugMenu.dbd[group][index].dfog_far;
            ActiveSettings.hfog_near = DebugMenu.dbd[group][index].hfog_near;
            ActiveSettings.hfog_far = DebugMenu.dbd[group][index].hfog_far;
            ActiveSettings.dfoghsv = DebugMenu.dbd[group][index].dfoghsv;
            ActiveSettings.hfoghsv = DebugMenu.dbd[group][index].hfoghsv;
        }
        /// <summary>
        /// Writes ActiveSettings into the preset slot in place, the reverse of LoadPreset over the
        /// same fields. The slot's tone and light arrays must already exist with room for 5 and 3
        /// entries, since Array.Copy fills them rather than replacing them; other preset slots are
        /// untouched.
        /// </summary>
        public static void SavePreset(int group, int index)
        {
            Array.Copy(ActiveSettings.tonefx, DebugMenu.dbd[group][index].tonefx, 5);
            Array.Copy(ActiveSettings.tonefy, DebugMenu.dbd[group][index].tonefy, 5);
            Array.Copy(ActiveSettings.tonerx, DebugMenu.dbd[group][index].tonerx, 5);
            Array.Copy(ActiveSettings.tonery, DebugMenu.dbd[group][index].tonery, 5);
            Array.Copy(ActiveSettings.tonegx, DebugMenu.dbd[group][index].tonegx, 5);
            Array.Copy(ActiveSettings.tonegy, DebugMenu.dbd[group][index].tonegy, 5);
            Array.Copy(ActiveSettings.tonebx, DebugMenu.dbd[group][index].tonebx, 5);
            Array.Copy(ActiveSettings.toneby, DebugMenu.dbd[group][index].toneby, 5);

            DebugMenu.dbd[group][index].gBloomThreshold = ActiveSettings.gBloomThreshold;
            DebugMenu.dbd[group][index].gBlurAmount = ActiveSettings.gBlurAmount;
            DebugMenu.dbd[group][index].gBloomIntensity = ActiveSettings.gBloomIntensity;
            DebugMenu.dbd[group][index].gBaseIntensity = ActiveSettings.gBaseIntensity;
            DebugMenu.dbd[group][index].gBloomSaturation = ActiveSettings.gBloomSaturation;
            DebugMenu.dbd[group][index].gBaseSaturation = ActiveSettings.gBaseSaturation;

            Array.Copy(ActiveSettings.chlight, DebugMenu.dbd[group][index].chlight, 3);
            Array.Copy(ActiveSettings.bglight, DebugMenu.dbd[group][index].bglight, 3);
            DebugMenu.dbd[group][index].shlight = ActiveSettings.shlight;
            DebugMenu.dbd[group][index].lightDistance = ActiveSettings.lightDistance;
            DebugMenu.dbd[group][index].shadowMaxDepth = ActiveSettings.shadowMaxDepth;
            DebugMenu.dbd[group][index].shadowperspective = ActiveSettings.shadowperspective;
            DebugMenu.dbd[group][index].chhemi_skycolor = ActiveSettings.chhemi_skycolor;
            DebugMenu.dbd[group][index].chhemi_groundcolor = ActiveSettings.chhemi_groundcolor;
            DebugMenu.dbd[group][index].bghemi_skycolor = ActiveSettings.bghemi_skycolor;
            DebugMenu.dbd[group][index].bghemi_groundcolor = ActiveSettings.bghemi_groundcolor;

            // As in LoadPreset, the fog RGB colors are not stored here, only their HSV values.
            DebugMenu.dbd[group][index].dfog_near = ActiveSettings.dfog_near;
            DebugMenu.dbd[group][index].dfog_far = ActiveSettings.dfog_far;
            DebugMenu.dbd[group][index].hfog_near = ActiveSettings.hfog_near;
            DebugMenu.dbd[group][index].hfog_far = ActiveSettings.hfog_far;
            DebugMenu.dbd[group][index].dfoghsv = ActiveSettings.dfoghsv;
            DebugMenu.dbd[group][index].hfoghsv = ActiveSettings.hfoghsv;
        }
        /// <summary>
        /// Rebuilds every tuning value from constants, giving ActiveSettings new arrays of length 5
        /// for the tone points and 3 for each light group, the lengths LoadPreset and SavePreset
        /// copy.
        /// </summary>
        public void ResetDefaults()
        {
            ActiveSettings.tonefx = new float[5];
            ActiveSettings.tonefy = new float[5];
            ActiveSettings.tonerx = new float[5];
            ActiveSettings.tonery = new float[5];
            ActiveSettings.tonegx = new float[5];
            ActiveSettings.tonegy = new float[5];
            ActiveSettings.tonebx = new float[5];
            ActiveSettings.toneby = new float[5];

            // Each x/y pair gets five points with x equal to y at 0, 0.25, 0.5, 0.75 and 1, so
            // each point maps to the same value; the same layout repeats for the tonerx/tonery,
            // tonegx/tonegy and tonebx/toneby pairs.
            ActiveSettings.tonefx[0] = 0;
            ActiveSettings.tonefy[0] = 0;
            ActiveSettings.tonefx[1] = 0.25f;
            ActiveSettings.tonefy[1] = 0.25f;
            ActiveSettings.tonefx[2] = 0.50f;
            ActiveSettings.tonefy[2] = 0.50f;
            ActiveSettings.tonefx[3] = 0.75f;
            ActiveSettings.tonefy[3] = 0.75f;
            ActiveSettings.tonefx[4] = 1.0f;
            ActiveSettings.tonefy[4] = 1.00f;

            ActiveSettings.tonerx[0] = 0;
            ActiveSettings.tonery[0] = 0;
            ActiveSettings.tonerx[1] = 0.25f;
            ActiveSettings.tonery[1] = 0.25f;
            ActiveSettings.tonerx[2] = 0.50f;
            ActiveSettings.tonery[2] = 0.50f;
            ActiveSettings.tonerx[3] = 0.75f;
            ActiveSettings.tonery[3] = 0.75f;
            ActiveSettings.tonerx[4] = 1.0f;
            ActiveSettings.tonery[4] = 1.0f;

            ActiveSettings.tonegx[0] = 0;
            ActiveSettings.tonegy[0] = 0;
            ActiveSettings.tonegx[1] = 0.25f;
            ActiveSettings.tonegy[1] = 0.25f;
            ActiveSettings.tonegx[2] = 0.50f;
            ActiveSettings.tonegy[2] = 0.50f;
            ActiveSettings.tonegx[3] = 0.75f;
            ActiveSettings.tonegy[3] = 0.75f;
            ActiveSettings.tonegx[4] = 1.0f;
            ActiveSettings.tonegy[4] = 1.0f;

            ActiveSettings.tonebx[0] = 0;
            ActiveSettings.toneby[0] = 0;
            ActiveSettings.tonebx[1] = 0.25f;
            ActiveSettings.toneby[1] = 0.25f;
            ActiveSettings.tonebx[2] = 0.50f;
            ActiveSettings.toneby[2] = 0.50f;
            ActiveSettings.tonebx[3] = 0.75f;
            ActiveSettings.toneby[3] = 0.75f;
            ActiveSettings.tonebx[4] = 1.0f;
            ActiveSettings.toneby[4] = 1.0f;

            ActiveSettings.gBloomThreshold = 0.25f;
            ActiveSettings.gBlurAmount = 2.0f;
            ActiveSettings.gBloomIntensity = 1.25f;
            ActiveSettings.gBaseIntensity = 1.0f;
            ActiveSettings.gBloomSaturation = 1.0f;
            ActiveSettings.gBaseSaturation = 1.0f;
            ActiveSettings.chlight = new Lightdata[3];
            ActiveSettings.bglight = new Lightdata[3];
            ActiveSettings.shlight = new Lightdata();
            ActiveSettings.lightDistance = 125.0f;
            ActiveSettings.shadowMaxDepth = 550.0f;
            ActiveSettings.shadowperspective = 90.0f;
            ActiveSettings.chhemi_skycolor = new Colordata();
            ActiveSettings.chhemi_groundcolor = new Colordata();
            ActiveSettings.bghemi_skycolor = new Colordata();
            ActiveSettings.bghemi_groundcolor = new Colordata();
            ActiveSettings.dfog_near = 200;
            ActiveSettings.dfog_far = 900;
            ActiveSettings.hfog_near = 10;
            ActiveSettings.hfog_far = -30;
            // The RGB fog colors set here are the inputs for the HSV conversion at the end of the
            // method.
            ActiveSettings.dfogcolor = new Vector4(0.6f, 0.7f, 0.8f, 1.0f);
            ActiveSettings.hfogcolor = new Vector4(0.6f, 0.8f, 1.0f, 1.0f);
            ActiveSettings.dfoghsv = new Vector4(0.6f, 0.7f, 0.8f, 1.0f);
            ActiveSettings.hfoghsv = new Vector4(0.6f, 0.8f, 1.0f, 1.0f);

            // Both light groups use the same three positions; their colors and their rot and arc
            // values are set per light below.
            ActiveSettings.chlight[0].pos = new Vector3(-10.0f, 10.0f, -10.0f);
            ActiveSettings.chlight[1].pos = new Vector3(10.0f, -10.0f, 0.0f);
            ActiveSettings.chlight[2].pos = new Vector3(-10.0f, -10.0f, 10.0f);
            ActiveSettings.chlight[0].color = new Vector4(1f, 0.9f, 0.8f, 1.0f);
            ActiveSettings.chlight[1].color = new Vector4(0.4f, 0.3f, 0.3f, 1f);
            ActiveSettings.chlight[2].color = new Vector4(0.3f, 0.4f, 0.5f, 1.0f);
            ActiveSettings.chlight[0].hsv = new Vector4(1f, 0.9f, 0.8f, 1.0f);
            ActiveSettings.chlight[1].hsv = new Vector4(0.4f, 0.5f, 0.3f, 1f);
            ActiveSettings.chlight[2].hsv = new Vector4(0.3f, 0.4f, 0.5f, 1.0f);

            ActiveSettings.chlight[0].rot = 0f;
            ActiveSettings.chlight[0].arc = 0f;
            ActiveSettings.chlight[1].rot = 180f;
            ActiveSettings.chlight[1].arc = 90f;
            ActiveSettings.chlight[2].rot = -120f;
            ActiveSettings.chlight[2].arc = 30f;

            ActiveSettings.bglight[0].pos = new Vector3(-10.0f, 10.0f, -10.0f);
            ActiveSettings.bglight[1].pos = new Vector3(10.0f, -10.0f, 0.0f);
            ActiveSettings.bglight[2].pos = new Vector3(-10.0f, -10.0f, 10.0f);
            ActiveSettings.bglight[0].color = new Vector4(1.0f, 0.9f, 0.8f, 1.0f);
            ActiveSettings.bglight[1].color = new Vector4(0.4f, 0.5f, 0.3f, 1f);
            ActiveSettings.bglight[2].color = new Vector4(0.3f, 0.4f, 0.5f, 1f);
            ActiveSettings.bglight[0].hsv = new Vector4(1.0f, 0.9f, 0.8f, 1.0f);
            ActiveSettings.bglight[1].hsv = new Vector4(0.4f, 0.5f, 0.3f, 1f);
            ActiveSettings.bglight[2].hsv = new Vector4(0.3f, 0.4f, 0.5f, 1f);

            ActiveSettings.bglight[0].rot = 0f;
            ActiveSettings.bglight[0].arc = -50f;
            ActiveSettings.bglight[1].rot = 120f;
            ActiveSettings.bglight[1].arc = 30f;
            ActiveSettings.bglight[2].rot = -120f;
            ActiveSettings.bglight[2].arc = 30f;            

            // The shadow light shares the position of light 0 but has zero color and HSV, with its
            // own rot and arc.
            ActiveSettings.shlight.pos = new Vector3(-10.0f, 10.0f, -10.0f);
            ActiveSettings.shlight.color = new Vector4(0.0f, 0.0f, 0.0f, 0.0f);
            ActiveSettings.shlight.hsv = new Vector4(0.0f, 0.0f, 0.0f, 0.0f);
            ActiveSettings.shlight.rot = -7.5f;
            ActiveSettings.shlight.arc = -15f;

            // All four hemisphere colors start from the same RGB value (0.21, 0.20, 0.20).
            ActiveSettings.chhemi_skycolor.color = new Vector4(0.21f, 0.20f, 0.20f, 1.0f);
            ActiveSettings.chhemi_skycolor.hsv = new Vector4(0.21f, 0.20f, 0.20f, 1.0f);
            ActiveSettings.chhemi_groundcolor.color = new Vector4(0.21f, 0.20f, 0.20f, 1.0f);
            ActiveSettings.chhemi_groundcolor.hsv = new Vector4(0.21f, 0.20f, 0.20f, 1.0f);
            ActiveSettings.bghemi_skycolor.color = new Vector4(0.21f, 0.20f, 0.20f, 1.0f);
            ActiveSettings.bghemi_skycolor.hsv = new Vector4(0.21f, 0.20f, 0.20f, 1.0f);
            ActiveSettings.bghemi_groundcolor.color = new Vector4(0.21f, 0.20f, 0.20f, 1.0f);
            ActiveSettings.bghemi_groundcolor.hsv = new Vector4(0.21f, 0.20f, 0.20f, 1.0f);

            // Every HSV field is recomputed from its RGB color as the last step, so after the
            // reset each HSV value is derived from the colors set above, whatever was assigned to
            // it earlier.
            ActiveSettings.chlight[0].hsv = Lighting.RgbToHsv(ActiveSettings.chlight[0].color);
            ActiveSettings.chlight[1].hsv = Lighting.RgbToHsv(ActiveSettings.chlight[1].color);
            ActiveSettings.chlight[2].hsv = Lighting.RgbToHsv(ActiveSettings.chlight[2].color);
            ActiveSettings.bglight[0].hsv = Lighting.RgbToHsv(ActiveSettings.bglight[0].color);
            ActiveSettings.bglight[1].hsv = Lighting.RgbToHsv(ActiveSettings.bglight[1].color);
            ActiveSettings.bglight[2].hsv = Lighting.RgbToHsv(ActiveSettings.bglight[2].color);
            ActiveSettings.chhemi_skycolor.hsv = Lighting.RgbToHsv(ActiveSettings.chhemi_skycolor.color);
            ActiveSettings.chhemi_groundcolor.hsv = Lighting.RgbToHsv(ActiveSettings.chhemi_groundcolor.color);
            ActiveSettings.bghemi_skycolor.hsv = Lighting.RgbToHsv(ActiveSettings.bghemi_skycolor.color);
            ActiveSettings.bghemi_groundcolor.hsv = Lighting.RgbToHsv(ActiveSettings.bghemi_groundcolor.color);
            ActiveSettings.dfoghsv = Lighting.RgbToHsv(ActiveSettings.dfogcolor);
            ActiveSettings.hfoghsv = Lighting.RgbToHsv(ActiveSettings.hfogcolor);
        }
        /// <summary>
        /// Narrows RandomSource.NextDouble, drawn from [0, 1), to float; every caller advances the
        /// same shared RandomSource sequence.
        /// </summary>
        public static float NextFloat()
        {
            return (float)MainGame.RandomSource.NextDouble();
        }
        /// <summary>
        /// Advances the shared NoiseIndex before reading and wraps it at 1000, so from a start of 0
        /// the calls read entries 1, 2, ... 999, then 0; noiseTable needs at least 1000 entries.
        /// NextSignedNoise moves the same cursor, so mixing the two reads one interleaved sequence
        /// rather than two independent ones.
        /// </summary>
        public static float NextNoise()
        {
            NoiseIndex++;
            if (NoiseIndex == 1000) NoiseIndex = 0;
            return MainGame.noiseTable[NoiseIndex];
        }
        /// <summary>
        /// Same cursor step as NextNoise, then shifts the entry down by 0.5: an entry of 0.8 gives
        /// 0.3.
        /// </summary>
        public static float NextSignedNoise()
        {
            NoiseIndex++;
            if (NoiseIndex == 1000) NoiseIndex = 0;
            return MainGame.noiseTable[NoiseIndex] - 0.5f;
        }
        /// <summary>
        /// Subtracting 0.5 from a [0, 1) draw centres the result on zero, roughly from -0.5 to 0.5.
        /// </summary>
        public static float NextSignedRandom()
        {
            return (float)MainGame.RandomSource.NextDouble() - 0.5f;
        }
        private void UpdateMenu()
        {
            SaveFiles.SaveScreenshot();
        }
        /// <summary>
        /// The activation, deactivation and exit handlers each set FadeTimer to the same 60, so any
        /// of the three events leaves it at 60 whatever it held before.
        /// </summary>
        private void HandleActivated(object sender, EventArgs e)
        {
            FadeTimer = 60;
        }
        private void HandleDeactivated(object sender, EventArgs e)
        {
            FadeTimer = 60;
        }
        private void HandleExiting(object sender, EventArgs e)
        {
            FadeTimer = 60;
        }
        /// <summary>
        /// Draws into ReflectionTarget with IsRenderingReflection held true, then restores
        /// counter-clockwise culling, render target 0 and the flag, so later passes draw to the
        /// default target with normal culling.
        /// </summary>
        public void DrawReflection()
        {
            IsRenderingReflection = true;
            base.GraphicsDevice.SetRenderTarget(0, ReflectionTarget);

            // The shared ReflectionPlane gets its distance set to 10 on each call before the
            // mirror matrix is built from it, so the reflection uses D = 10 whatever other code
            // stored there.
            MainGame.ReflectionPlane.D = 10f;
            ReflectedWorld = WorldMatrix * Matrix.CreateReflection(MainGame.ReflectionPlane);
            // A reflection matrix reverses triangle winding, so front faces now come out
            // clockwise; culling clockwise faces instead keeps the visible side of the mirrored
            // models.
            base.GraphicsDevice.RenderState.CullMode = CullMode.CullClockwiseFace;
            // The player model is drawn here only while Health is above zero and only on Stage3 or
            // Stage10; the hit sprite meshes below need Playing mode on the same two stages.
            if (Player.Health > 0)
            {
                if (ActivePreset == MainGame.MenuKind.Stage3 || ActivePreset == MainGame.MenuKind.Stage10)
                {
                   
                       // Every draw in this pass uses the same StringTable key.
                       EffectRenderer.DrawSingleModel(MainEffects.Model, StringTable.GetString(-1576633786), ViewMatrix, LightViewMatrix, base.GraphicsDevice, StepTime);
                    
                }
            }
            if (CurrentMode == MainGame.GameMode.Playing) {
                if (ActivePreset == MainGame.MenuKind.Stage3 || ActivePreset== MainGame.MenuKind.Stage10)
                {
                       EffectRenderer.DrawAnimatedMeshes(Spawner.HitSprite.Model, StringTable.GetString(-1576633786), ViewMatrix, LightViewMatrix, base.GraphicsDevice, StepTime);
                    
                }
            }

            if (ActivePreset == MainGame.MenuKind.Stage3)
            {
                EffectRenderer.DrawModelStandard(Scene.CraneModel.Model, StringTable.GetString(-1576633786), ReflectedWorld, ViewMatrix, ProjectionMatrix);    
            }

            if (ActivePreset == MainGame.MenuKind.Stage10)
            {
                // After the reflection, the barge is moved along x by 5000 - 10 * Bombs and down
                // by 300: with Bombs at 100 it sits at x 4000, and each extra bomb moves it 10
                // units toward negative x.
                EffectRenderer.DrawAnimatedModelInstance(Scene.BargeModel, StringTable.GetString(-1576633786), ReflectedWorld*Matrix.CreateTranslation(((float)Bombs * -10f)+5000,-300f,0), ViewMatrix, ProjectionMatrix);
                EffectRenderer.DrawModelStandard(Scene.PylonModel.Model, StringTable.GetString(-1576633786), ReflectedWorld, ViewMatrix, ProjectionMatrix);
            }
            base.GraphicsDevice.RenderState.CullMode =CullMode.CullCounterClockwiseFace;
            base.GraphicsDevice.SetRenderTarget(0, null);
            IsRenderingReflection = false;
        }
        /// <summary>
        /// Order matters here: the instanced draws change fill and cull state that is set back
        /// before the single-model draws, and EffectRenderer is reset to its plain state before the
        /// player and scene, then switched on only for the final stage-model draw.
        /// </summary>
        public void DrawScene()
        {
            base.GraphicsDevice.Clear(Microsoft.Xna.Framework.Graphics.Color.Black);
            Microsoft.Xna.Framework.GameTime gameTime;
            gameTime = CurrentTime;
            System.TimeSpan elapsed;
            // Elapsed ticks are divided by TimeScale truncated to long: with TimeScale 2.5 the
            // divisor is 2, so a 16 ms frame counts as 8 ms. TimeScale must be at least 1 here,
            // because a value below 1 truncates to 0 and the integer division throws.
            elapsed = System.TimeSpan.FromTicks(gameTime.ElapsedGameTime.Ticks / ((long)(TimeScale)));
            // Pausing zeroes elapsed after the division, so the animated draws below that take
            // elapsed advance by nothing.
            if (IsPaused) elapsed = System.TimeSpan.Zero;

            #region Render Instanced GameObjects
            if (CurrentMode == MainGame.GameMode.Playing)
            {
                // With ScoreDisplayMode Normal the enemies are drawn in wireframe; the reset to
                // Solid after them uses the same test, so whenever this block switches to
                // wireframe it switches back before the bullets.
                if (ScoreDisplayMode == MainGame.FillState.Normal)
                {
                    base.GraphicsDevice.RenderState.FillMode = Microsoft.Xna.Framework.Graphics.FillMode.WireFrame;
                }


                // Culling is off for enemies so both sides of their triangles draw;
                // counter-clockwise culling returns for the bullets.
                base.GraphicsDevice.RenderState.CullMode = Microsoft.Xna.Framework.Graphics.CullMode.None;
                if (InstanceCount > 0)
                {
                    foreach (DemoTypes.InstancedModelPart part in enemyInstances.ModelParts)
                    {
                        Effect effect = part.Effect;
                        part.Begin2(Camera.FinalTransform, LightViewMatrix, Camera.BaseView, Camera.CameraPosition);
                        enemyRenderer.Advance();

                        // The whole instance list is appended once per model part, and the
                        // returned byte offset is where this part's data starts in the shared
                        // buffer; Advance above moves each part to the next buffer of the ring, so
                        // it does not write over the previous part's data.
                        int offset = enemyRenderer.AppendRange(InstancedObjects, 0, InstanceCount);
                        // Draws in batches of at most part.MaxInstances: with InstanceCount 250
                        // and MaxInstances 100 the loop draws 100, 100 and 50, and offset moves by
                        // 100 * SizeInBytes after each of the first two, so each batch starts at
                        // its own first instance.
                        int remaining = InstanceCount;
                        while (remaining > 0)
                        {
                            int instancesToDraw = Math.Min(remaining, part.MaxInstances);
                            // Vertex stream 1 is rebound at the current offset for each batch,
                            // with the per-instance stride, so part.Draw reads only that batch's
                            // instances.
                            base.GraphicsDevice.Vertices[1].SetSource(enemyRenderer.GetCurrent(), offset, GameObject.SizeInBytes);
                            part.Draw(instancesToDraw);
                            offset += instancesToDraw * GameObject.SizeInBytes;
                            remaining -= instancesToDraw;
                        }
                        // End closes the part opened by Begin2 before the next part begins.
                        part.End();
                    }
                }

                if (ScoreDisplayMode == MainGame.FillState.Normal)
                {
                    base.GraphicsDevice.RenderState.FillMode = Microsoft.Xna.Framework.Graphics.FillMode.Solid;
                }
                base.GraphicsDevice.RenderState.CullMode = Microsoft.Xna.Framework.Graphics.CullMode.CullCounterClockwiseFace;
                if (EffectCount > 0)
                {
                    foreach (DemoTypes.InstancedModelPart part in bulletInstances.ModelParts)
                    {
                        Effect effect = part.Effect;
                        // Bullets open each part with Begin rather than the enemies' Begin2 and
                        // append the Effects array with EffectCount, but use the same
                        // GameObject.SizeInBytes stride and the same batching as the enemy loop.
                        part.Begin(Camera.FinalTransform, LightViewMatrix, Camera.BaseView, Camera.CameraPosition);
                        bulletRenderer.Advance();

                        int offset = bulletRenderer.AppendRange(Effects, 0, EffectCount);
                        int remaining = EffectCount;
                        while (remaining > 0)
                        {
                            int instancesToDraw = Math.Min(remaining, part.MaxInstances);
                            base.GraphicsDevice.Vertices[1].SetSource(bulletRenderer.GetCurrent(), offset, GameObject.SizeInBytes);
                            part.Draw(instancesToDraw);
                            offset += instancesToDraw * GameObject.SizeInBytes;
                            remaining -= instancesToDraw;
                        }
                        part.End();
                    }
                }

            }
            #endregion

            // The effect renderer state is reset to disabled, identity world and non-reflected
            // before the main draws, so the reflection pass leaves none of its state behind. Only
            // Stage3 and Stage10 enable it again below.
            EffectRenderer.SetEnabled(false);
            EffectRenderer.SetWorld(Matrix.Identity);
            EffectRenderer.SetReflected(false);
            // The player draws only in Playing mode, with Health above zero and Stage.FinishDelay
            // at zero, using the scaled elapsed time.
            if (CurrentMode == MainGame.GameMode.Playing && Player.Health > 0 && Stage.FinishDelay == 0) { Player.Draw(base.GraphicsDevice, elapsed); }
            if (CurrentMode == MainGame.GameMode.Playing) { EffectRenderer.DrawAnimatedMeshes(Spawner.HitSprite.Model, StringTable.GetString(-1576634558), ViewMatrix, LightViewMatrix, base.GraphicsDevice, elapsed); }
            if (CurrentMode == MainGame.GameMode.Playing) { Bosses.DrawAll(elapsed, base.GraphicsDevice); }


          
            // The main scene draws while EffectRenderer is still disabled and unreflected; the
            // calls that enable it come after this line.
            Scene.DrawMainScene(base.GraphicsDevice);
            // The same Stage3 or Stage10 test is made three times, so EffectRenderer is turned on
            // and set to reflected before the stage model is drawn.
            if ((ActivePreset == MainGame.MenuKind.Stage3) || (ActivePreset == MainGame.MenuKind.Stage10)) { EffectRenderer.SetEnabled(true); }
            if ((ActivePreset == MainGame.MenuKind.Stage3) || (ActivePreset==MainGame.MenuKind.Stage10)) { EffectRenderer.SetReflected(true); }
            if ((ActivePreset == MainGame.MenuKind.Stage3) || (ActivePreset == MainGame.MenuKind.Stage10))
            {
                // Save.unrotatebg picks Camera.ShiftedView over ViewMatrix; the chosen view feeds
                // both BaseTransform and the draw, so the two agree in either branch.
                if (Save.unrotatebg == true)
                {
                    // BaseTransform ends with Scale(0.5, -0.5, 1) then Translate(0.5, 0.5, 0),
                    // which turns x and y from [-1, 1] into [0, 1] with y flipped: x -1 gives 0
                    // and x 1 gives 1, while y 1 gives 0 and y -1 gives 1. The stage model itself
                    // is drawn 10 units down.
                    MainGame.Camera.BaseTransform = WorldMatrix * MainGame.Camera.ShiftedView * ProjectionMatrix * Matrix.CreateScale(0.5f, -0.5f, 1f) * Matrix.CreateTranslation(0.5f, 0.5f, 0f);
                    MainGame.EffectRenderer.DrawModelEffects(Scene.StageModel.Model, StringTable.GetString(-1576636896), Matrix.CreateTranslation(0, -10, 0), MainGame.Camera.ShiftedView, MainGame.ProjectionMatrix);
                }
                else
                {
                    MainGame.Camera.BaseTransform = WorldMatrix * MainGame.ViewMatrix * MainGame.ProjectionMatrix * Matrix.CreateScale(0.5f, -0.5f, 1f) * Matrix.CreateTranslation(0.5f, 0.5f, 0f);
                    MainGame.EffectRenderer.DrawModelEffects(Scene.StageModel.Model, StringTable.GetString(-1576636896), Matrix.CreateTranslation(0, -10, 0), MainGame.ViewMatrix, MainGame.ProjectionMatrix);
                }

            }
        }
    }
}
