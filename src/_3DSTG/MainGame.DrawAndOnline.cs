/*
 * Renders each frame for the play, menu, result, replay, option, tutorial, credits and ranking
 * modes, and also handles the game's online side: a hardware and OS report, connectivity checks, a
 * version check with self-update, score submission, global ranking download and replay upload.
 * Draw first paints 2D effect sprites from the shared ParticleEffects.Markers pool into offscreen
 * render targets, then returns to the back buffer for the 3D scene, blended layers, body parts,
 * foreground and a line list. The online methods share the static isOnline flag, which
 * CheckConnection or CheckConnectionWithWarning refresh and the score methods read before any
 * request. FetchLatestVersion must run before PromptAndInstallUpdate, because the prompt compares
 * the fetched latestVersion with PlayerSlot. BuildSystemReport fills debugBuilder, which
 * WriteReportToFile then writes out.
 */
#region Using Statements
using System;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Specialized;
using System.Management;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Net;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.DirectX.DirectInput;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.Devices;
#endregion

namespace _3DSTG
{
    public sealed partial class MainGame : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Each entry in ParticleEffects.Markers counts as in use while its Level is above zero,
        /// and Level doubles as the remaining lifetime in frames. Score picks what the marker
        /// draws: 2 is a stripe pair and 3 a ring, both drawn into sceneTargetPost; 0 and 1 are
        /// rings and 10 a glow, drawn into sceneTargetDepthB. A marker drops back to Level 0, and
        /// so becomes free for reuse, only through the aging loop in the Playing branch.
        /// </summary>
        protected override void Draw(GameTime g)
        {
            // Only these eight modes draw anything here; in any other mode the method goes
            // straight to base.Draw.
            if ((CurrentMode == GameMode.Playing) ||
                    (CurrentMode == GameMode.Menu) ||
                    (CurrentMode == GameMode.Result) ||
                    (CurrentMode == GameMode.Replay) ||
                    (CurrentMode == GameMode.Option) ||
                    (CurrentMode == GameMode.Tutorial) ||
                    (CurrentMode == GameMode.Credits) ||
                    (CurrentMode == GameMode.Ranking))
            {
                // MultiScreen is recomputed every drawn frame, so it is true only while playing
                // with the multiwindow option on and drops back to false as soon as the mode
                // changes.
                if ((CurrentMode == GameMode.Playing) && Save.multiwindow)
                {
                    MultiScreen = true;            //マルチウインドウあり
                }
                else
                {
                    MultiScreen = false;
                }

                if (useBackgroundLayers)
                {
                    ApplyLayerMatrices();
                }

                if (Save.unrotatebg)                    //背景の回転を固定
                {
                    scoreHud.viewmatrix = Camera.ShiftedView;       //回転しない地形を見せる
                }
                else                                        //固定していない（既定値）
                {
                    scoreHud.viewmatrix = ViewMatrix;            //回転も含めて地形を見せる
                }

                // The HUD gets the same projection whichever view was chosen above; only the view
                // matrix depends on the background setting.
                scoreHud.projectionmatrix = ProjectionMatrix;
                // A paused frame is still drawn in full, but the counter and all marker spawning
                // and aging below are held so the effects freeze in place.
                if (!IsPaused)
                {
                    FrameCounter++;                             //経過時間カウンタ
                }
                DrawPalette();


                // Only the Stage3 and Stage10 presets spawn these markers. The spawn tests run
                // once per drawn frame against Stage.ShakeTimer and Stage.FlashCounter, so their
                // modulo checks act as periodic timers.
                if ((ActivePreset == MenuKind.Stage3) || (ActivePreset == MenuKind.Stage10))
                {
                    if (!IsPaused)
                    {
                        // Example: a ShakeTimer counting down from 30 spawns a stripe pair at 30,
                        // 20 and 10; zero is excluded by the first test, so nothing spawns once
                        // the timer has run out.
                        if (Stage.ShakeTimer > 0 && Stage.ShakeTimer % 10 == 0)
                        {
                            int slot;
                            // The empty loop body leaves slot on the first entry whose Level is 0,
                            // which both render loops treat as unused.
                            for (slot = 0; ParticleEffects.Markers[slot].Level != 0; slot++) ;    //空き番号取得

                            // Every spawned marker sits at (640, 360) in the sprite coordinates of
                            // the post target, so these effects are centred on the screen rather
                            // than on the player.
                            ParticleEffects.Markers[slot].Center = new Vector3(64 * 10, 36 * 10, 0f);
                            ParticleEffects.Markers[slot].Scale = 0f;
                            ParticleEffects.Markers[slot].Level = 128;
                            ParticleEffects.Markers[slot].Score = 2;
                        }

                        // At exactly 24 a single ring is added, starting at scale 0.1 instead of 0
                        // so it is already visible on its first frame.
                        if (Stage.ShakeTimer == 24)
                        {
                            int slot;
                            for (slot = 0; ParticleEffects.Markers[slot].Level != 0; slot++) ;    //空き番号取得

                            ParticleEffects.Markers[slot].Center = new Vector3(64 * 10, 36 * 10, 0f);
                            ParticleEffects.Markers[slot].Scale = 0.1f;
                            ParticleEffects.Markers[slot].Level = 64;
                            ParticleEffects.Markers[slot].Score = 3;
                        }

                        // This fires at FlashCounter values 1, 11, 21 and so on, and the next
                        // check fires at 30, 60 and so on. The two never fire on the same frame,
                        // because a number that leaves 1 when divided by 10 can never be a
                        // multiple of 30.
                        if (Stage.FlashCounter > 0 && Stage.FlashCounter % 10 == 1)
                        {
                            int slot;
                            for (slot = 0; ParticleEffects.Markers[slot].Level != 0; slot++) ;    //空き番号取得

                            ParticleEffects.Markers[slot].Center = new Vector3(64 * 10, 36 * 10, 0f);
                            ParticleEffects.Markers[slot].Scale = 0f;
                            ParticleEffects.Markers[slot].Level = 64;
                            ParticleEffects.Markers[slot].Score = 3;
                        }

                        if (Stage.FlashCounter > 0 && Stage.FlashCounter % 30 == 0)
                        {
                            int slot;
                            for (slot = 0; ParticleEffects.Markers[slot].Level != 0; slot++) ;    //空き番号取得

                            ParticleEffects.Markers[slot].Center = new Vector3(64 * 10, 36 * 10, 0f);
                            ParticleEffects.Markers[slot].Scale = 0f;
                            ParticleEffects.Markers[slot].Level = 64;
                            ParticleEffects.Markers[slot].Score = 3;
                        }
                    }
                }



                // The post pass clears sceneTargetPost to (128, 128, 255, 255) and adds sprites on
                // top, so overlapping rings and stripes brighten each other. Only Score 2 and 3
                // markers are drawn in this target.
                if ((ActivePreset == MenuKind.Stage3) || (ActivePreset == MenuKind.Stage10))
                {
                    base.GraphicsDevice.SetRenderTarget(0, sceneTargetPost);
                    base.GraphicsDevice.Clear(new Microsoft.Xna.Framework.Graphics.Color(128, 128, 255, 255));
                    SpriteBatcher.Begin(SpriteBlendMode.Additive, SpriteSortMode.Deferred, SaveStateMode.None);

                    for (int i = 0; i < 100; i++)
                    {
                        if (ParticleEffects.Markers[i].Level > 0)
                        {
                            // The two strips are offset from the centre by 256 minus twice the
                            // Level, in opposite directions. Example: Level 127 gives an offset of
                            // 2 and alpha 254, Level 64 gives 128 and alpha 128, and Level 1 gives
                            // 254 and alpha 2. The strips therefore spread apart as they fade. The
                            // origin (256, 16) is the middle of the 512 by 32 source area, so each
                            // strip is centred on its position at twice its size.
                            if (ParticleEffects.Markers[i].Score == 2)
                            {
                                //上
                                SpriteBatcher.Draw(
                                stripeTexture,
                                new Vector2(ParticleEffects.Markers[i].Center.X, ParticleEffects.Markers[i].Center.Y + (256f - ParticleEffects.Markers[i].Level * 2f)),
                                new Rectangle?(new Rectangle(0, 0, 512, 32)),
                                new Color((byte)255, (byte)255, (byte)255, (byte)(ParticleEffects.Markers[i].Level * 2)),
                                0f,
                                new Vector2(256, 16),
                                2,
                                SpriteEffects.None,
                                0f
                                );

                                //下
                                SpriteBatcher.Draw(
                                stripeTexture,
                                new Vector2(ParticleEffects.Markers[i].Center.X, ParticleEffects.Markers[i].Center.Y - (256f - ParticleEffects.Markers[i].Level * 2f)),
                                new Rectangle?(new Rectangle(0, 0, 512, 32)),
                                new Color((byte)255, (byte)255, (byte)255, (byte)(ParticleEffects.Markers[i].Level * 2)),
                                0f,
                                new Vector2(256, 16),
                                2,
                                SpriteEffects.None,
                                0f
                                );
                            }

                            // Alpha is four times the Level, so a Level 63 ring draws at 252 and
                            // fades out over its lifetime while its Scale grows in the aging loop.
                            if (ParticleEffects.Markers[i].Score == 3)
                            {
                                SpriteBatcher.Draw(
                                ringTexture,
                                new Vector2(ParticleEffects.Markers[i].Center.X, ParticleEffects.Markers[i].Center.Y),
                                new Rectangle?(new Rectangle(0, 0, 512, 512)),
                                new Color((byte)255, (byte)255, (byte)255, (byte)(ParticleEffects.Markers[i].Level * 4)),
                                0f,
                                new Vector2(256f, 256f),
                                ParticleEffects.Markers[i].Scale,
                                SpriteEffects.None,
                                0f
                                );
                            }
                        }
                    }
                    SpriteBatcher.End();
                }


                // The second target is cleared to the same colour but drawn with alpha blending.
                // It receives sprites only in Playing mode, so in the menu-like modes it stays
                // plain cleared colour.
                base.GraphicsDevice.SetRenderTarget(0, sceneTargetDepthB);
                base.GraphicsDevice.Clear(new Microsoft.Xna.Framework.Graphics.Color(128, 128, 255, 255));
                SpriteBatcher.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);

                if (CurrentMode == GameMode.Playing)
                {
                    if (Stage.FlashCounter > 0)
                    {

                        // The ring around the player grows as FlashCounter falls: the scale is (60
                        // minus FlashCounter) times 0.2, so 60 gives 0, 50 gives 2 and 10 gives
                        // 10.
                        SpriteBatcher.Draw(
                            ringTexture,
                            new Vector2(Player.ScreenPoint.X,
                                        Player.ScreenPoint.Y),
                            new Rectangle?(new Rectangle(0, 0, 512, 512)),
                            new Color(255f, 255f, 255f, (float)(Stage.FlashCounter * 4)),
                            0f,
                            new Vector2(256f, 256f),
                            ((60f - Stage.FlashCounter)) * 0.2f,
                            SpriteEffects.None,
                            0f
                            );
                    }



                    // This loop ages every marker, including the Score 2 and 3 markers drawn in
                    // the post pass, but only while playing and not paused. Score 2 and 10 markers
                    // grow by 0.05 a frame and all others by 0.02. Example: a Score 3 ring spawned
                    // at scale 0 with Level 64 ends at about 1.28 when its Level reaches 0.
                    for (int i = 0; i < 100; i++)
                    {
                        if (ParticleEffects.Markers[i].Level > 0)
                        {
                            if (!IsPaused)
                            {
                                ParticleEffects.Markers[i].Level--;
                                if ((ParticleEffects.Markers[i].Score == 0) || (ParticleEffects.Markers[i].Score == 1))
                                {
                                    ParticleEffects.Markers[i].Scale += 0.02f;        //1フレームごとの回転スピードを遅く設定
                                }
                                else if (ParticleEffects.Markers[i].Score != 3)
                                {
                                    ParticleEffects.Markers[i].Scale += 0.05f;        //1フレームごとの回転スピードを速く設定
                                }
                                else
                                {
                                    ParticleEffects.Markers[i].Scale += 0.02f;
                                }

                            }
                            // Drawing happens after the decrement, so on its last frame a Level 1
                            // marker becomes Level 0 and is drawn with alpha 0, then becomes free
                            // for reuse.
                            if (ParticleEffects.Markers[i].Score == 0)
                            {
                                SpriteBatcher.Draw(
                                    ringTexture,
                                    new Vector2(ParticleEffects.Markers[i].Center.X, ParticleEffects.Markers[i].Center.Y),
                                    new Rectangle?(new Rectangle(0, 0, 512, 512)),
                                    new Color((byte)255, (byte)255, (byte)255, (byte)(ParticleEffects.Markers[i].Level * 4)),
                                    0f,
                                    new Vector2(256f, 256f),
                                    ParticleEffects.Markers[i].Scale,
                                    SpriteEffects.None,
                                    0f
                                );
                            }
                            else if (ParticleEffects.Markers[i].Score == 10)
                            {
                                // The glow ignores the marker's Scale and is always drawn at four
                                // times the 256 by 256 source. Its alpha comes from SinDegrees of
                                // twice the Level rather than from a linear fade.
                                SpriteBatcher.Draw(
                                    glowTexture,
                                    new Vector2(ParticleEffects.Markers[i].Center.X, ParticleEffects.Markers[i].Center.Y),
                                    new Rectangle?(new Rectangle(0, 0, 256, 256)),
                                    new Color(1f, 1f, 1f, (float)SinDegrees(ParticleEffects.Markers[i].Level * 2f)),
                                    0f,
                                    new Vector2(128f, 128f),
                                    new Vector2(4f, 4f),
                                    SpriteEffects.None,
                                    0f
                                );

                            }
                            else if (ParticleEffects.Markers[i].Score == 1)
                            {
                                // Score 1 rings use the same ring as Score 0 but with alpha at
                                // three times the Level, so they start dimmer at the same Level.
                                SpriteBatcher.Draw(
                                    ringTexture,
                                    new Vector2(ParticleEffects.Markers[i].Center.X, ParticleEffects.Markers[i].Center.Y),
                                    new Rectangle?(new Rectangle(0, 0, 512, 512)),
                                    new Color((byte)255, (byte)255, (byte)255, (byte)(ParticleEffects.Markers[i].Level * 3)),
                                    0f,
                                    new Vector2(256f, 256f),
                                    ParticleEffects.Markers[i].Scale,
                                    SpriteEffects.None,
                                    0f
                                );
                            }

                        }

                    }

                    // The glow over the player fades linearly with the remaining ShakeTimer: 25
                    // gives alpha 1, 20 gives 0.8 and 1 gives 0.04.
                    if (Stage.ShakeTimer > 0)
                    {
                        SpriteBatcher.Draw(
                            glowTexture,
                            new Vector2(Player.ScreenPoint.X,
                                        Player.ScreenPoint.Y),
                            new Rectangle?(new Rectangle(0, 0, 256, 256)),
                            new Color(1f,1f,1f,
                                        1f - (25f - Stage.ShakeTimer) * 0.04f),
                            0f,
                            new Vector2(128f, 128f),
                            new Vector2(4f ,4f),
                            SpriteEffects.None,
                            0f
                            );
                    }

                }

                // With deferred sorting nothing reaches sceneTargetDepthB until End flushes the
                // whole batch.
                SpriteBatcher.End();


                // The scoreboard is rendered before the render target is reset, so it runs while
                // sceneTargetDepthB is still bound.
                GameFlow.RenderScoreboard();
                // The state is put back before the 3D passes: no alpha blending, depth testing on,
                // drawing to the back buffer through the null target, and the effect renderer set
                // to non-reflected output.
                base.GraphicsDevice.RenderState.AlphaBlendEnable = false;
                base.GraphicsDevice.RenderState.DepthBufferEnable = true;
                base.GraphicsDevice.SetRenderTarget(0, (RenderTarget2D)null);
                EffectRenderer.SetReflected(false);


                // The reflection pass runs before DrawScene for the same two presets that filled
                // the post target.
                if ((ActivePreset == MenuKind.Stage3) || (ActivePreset == MenuKind.Stage10))
                {
                    DrawReflection();
                }


                DrawScene();


                // Depth writes are turned off while the blended layers draw, so translucent layers
                // still test against the scene's depth but do not hide each other. They are turned
                // back on straight after so that later opaque draws write depth again.
                base.GraphicsDevice.RenderState.DepthBufferWriteEnable = false;
                Scene.DrawBlendedLayers(base.GraphicsDevice);
                base.GraphicsDevice.RenderState.DepthBufferWriteEnable = true;






                // The ranking model is drawn with a mip bias of 2 on the first three samplers,
                // additive blending weighted by source alpha, no depth test and no culling, so
                // both faces show. Every one of these states is restored afterwards; leaving any
                // of them set would change how the body parts and foreground draw below.
                if (CurrentMode == GameMode.Ranking)
                {
                    base.GraphicsDevice.SamplerStates[0].MipMapLevelOfDetailBias = 2f;
                    base.GraphicsDevice.SamplerStates[1].MipMapLevelOfDetailBias = 2f;
                    base.GraphicsDevice.SamplerStates[2].MipMapLevelOfDetailBias = 2f;

                    base.GraphicsDevice.RenderState.DepthBufferEnable = false;

                    base.GraphicsDevice.RenderState.AlphaBlendEnable = true;
                    base.GraphicsDevice.RenderState.BlendFunction = BlendFunction.Add;
                    base.GraphicsDevice.RenderState.SourceBlend = Blend.SourceAlpha;
                    base.GraphicsDevice.RenderState.DestinationBlend = Blend.One;

                    base.GraphicsDevice.RenderState.CullMode = CullMode.None;

                    EffectRenderer.DrawModelScaled(fontAtlasA.Model, StringTable.GetString(-1576634558), WorldMatrix * Camera.BaseView, ViewMatrix, LightViewMatrix);

                    base.GraphicsDevice.RenderState.CullMode = CullMode.CullCounterClockwiseFace;

                    base.GraphicsDevice.RenderState.AlphaBlendEnable = false;
                    base.GraphicsDevice.RenderState.DepthBufferEnable = true;
                    base.GraphicsDevice.SamplerStates[0].MipMapLevelOfDetailBias = 0f;
                    base.GraphicsDevice.SamplerStates[1].MipMapLevelOfDetailBias = 0f;
                    base.GraphicsDevice.SamplerStates[2].MipMapLevelOfDetailBias = 0f;

                }



                // Outside the debug menu DrawMode is forced back to 0 every frame, so a mode
                // picked in the debug menu lasts only while that menu is open.
                if (!IsDebugMenuOpen)
                {
                    DrawMode = 0;
                }
                DrawBodyParts();



                Scene.DrawForeground(base.GraphicsDevice);

                // The state left after these lines, additive blending weighted by source colour,
                // is the one the line list below is drawn with, and it remains set when Draw
                // returns.
                graphics.GraphicsDevice.RenderState.AlphaBlendEnable = false;        //アルファ無しで表示して、
                graphics.GraphicsDevice.RenderState.AlphaBlendEnable = true;
                graphics.GraphicsDevice.RenderState.BlendFunction = BlendFunction.Add;
                graphics.GraphicsDevice.RenderState.SourceBlend = Blend.SourceColor;
                graphics.GraphicsDevice.RenderState.DestinationBlend = Blend.One;


                // The line list is drawn only when ParticleEffects.SpriteCount is above zero. Each
                // call submits 4096 lines, which is 8192 vertices from the Vertices array, with
                // texturing off so only vertex colours show.
                if (ParticleEffects.SpriteCount > 0)
                {
                    base.GraphicsDevice.VertexDeclaration = vertexDeclaration;
                    base.GraphicsDevice.Vertices[0].SetSource(VertexData, 0, VertexPositionColor.SizeInBytes);

                    basicEffect.World = Camera.BaseView;
                    basicEffect.Projection = LightViewMatrix;
                    basicEffect.View = ViewMatrix;
                    basicEffect.TextureEnabled = false;

                    basicEffect.Begin();
                    // Each pass of the current technique is begun and ended around its own draw
                    // call, as the effect's Begin/End pairing requires.
                    for (int pass = 0; pass < basicEffect.CurrentTechnique.Passes.Count; pass++)
                    {
                        basicEffect.CurrentTechnique.Passes[pass].Begin();
                        graphics.GraphicsDevice.DrawUserPrimitives
                            <VertexPositionColor>(
                            PrimitiveType.LineList,
                            Vertices,
                            0,
                            4096);
                        basicEffect.CurrentTechnique.Passes[pass].End();
                    }
                    basicEffect.End();
                }


                // Culling is set back to counter-clockwise at the end of every drawn frame.
                base.GraphicsDevice.RenderState.CullMode = CullMode.CullCounterClockwiseFace;
            }

            // base.Draw runs in every mode, including those that skip all drawing above.
            base.Draw(g);
        }



        /// <summary>
        /// Writes the whole text built up in debugBuilder to the path in keyNameB using code page
        /// 932 (Shift_JIS), replacing any earlier file. It writes only what BuildSystemReport and
        /// other appenders have already added.
        /// </summary>
        private void WriteReportToFile()           //細かいファイル情報はここや。
        {
            Encoding s = Encoding.GetEncoding(932);
            System.IO.File.WriteAllText(keyNameB, debugBuilder.ToString(), s);
        }


        /// <summary>
        /// Holds the hex form of a ten-digit number taken from a video controller's VideoProcessor
        /// value. Example: a first part "ABCD1234567890" gives "1234567890", which parses to
        /// 1234567890 and is stored as "499602d2". If no controller gives a usable value, the field
        /// keeps whatever it held before.
        /// </summary>
        public static string videoProcessorId;

        /// <summary>
        /// Adds lines to debugBuilder in this order: OS name, service pack, screen size, memory
        /// totals and one block per XNA graphics adapter. The WMI video controller query adds no
        /// lines; it only sets LocaleId and videoProcessorId.
        /// </summary>
        public void BuildSystemReport()            //OSとスペックを確認する開始。
        {

            debugBuilder.AppendLine("f_pjメソッド = OSとスペック情報確認");
            debugBuilder.AppendLine();

            OperatingSystem i = System.Environment.OSVersion;

            int return_0 = i.Version.Major;

            // Only major version 5 with minor 0 or 1, and major version 6 with minor 0 or 1,
            // produce a name; any other version adds no OS line at all.
            switch (return_0)
            {
                case 5:
                    {
                        int return_1 = i.Version.Minor;
                        switch (return_1)
                        {
                            case 0:
                                {
                                    debugBuilder.AppendLine("Windows 2000");
                                    break;
                                }
                            case 1:
                                {
                                    debugBuilder.AppendLine("Windows XP");
                                    break;
                                }
                            default: break;
                        }
                        break;
                    }

                case 6:
                    {
                        switch (System.Environment.OSVersion.Version.Minor)
                        {
                            case 0:
                                {
                                    debugBuilder.AppendLine("Windows Vista");
                                    break;
                                }
                            case 1:
                                {
                                    debugBuilder.AppendLine("Windows_7");
                                    break;
                                }
                            default: break;
                        }
                        break;
                    }
                default: break;
            }

            // The service pack line is appended even when no OS name was written above.
            debugBuilder.AppendLine("サービスパック = " + i.ServicePack);
            debugBuilder.AppendLine();


            // Each instance of the WMI Win32_VideoController class is read in turn below.
            ManagementClass videoClass = new ManagementClass("Win32_videocontroller");

            ManagementObjectCollection controllers = videoClass.GetInstances();

            //搭載検出ビデオメモリーとプロセッサ情報を取得する開始。
            foreach (ManagementObject moReturn in controllers)
            {
                //先にビデオメモリー取得する
                string f = moReturn["AdapterRAM"].ToString();
                // AdapterRAM is parsed as a long and capped at int.MaxValue before it is stored.
                // Example: 4294967296 bytes becomes 2147483647. With several controllers, the last
                // one read is the one that stays in LocaleId.
                LocaleId = (int)Math.Min(long.Parse(f), int.MaxValue);

                string a = moReturn["VideoProcessor"].ToString();         //プロセッサ
                // Only the text before the first dot is used.
                string[] s = a.Split('.');                                    //文字列のスプリット

                long vpId;
                // The first part must be at least 14 characters long, so that characters 4 to 13
                // exist, and those ten characters must parse as a number. Otherwise
                // videoProcessorId is left unchanged.
                if (s[0].Length >= 14 && long.TryParse(s[0].Substring(4, 10), out vpId))
                {
                    videoProcessorId = System.Convert.ToString(vpId, 16);
                }

                // Each instance is disposed as soon as it has been read, and the collection and
                // class are disposed after the loop.
                moReturn.Dispose();
            }

            controllers.Dispose();

            videoClass.Dispose();

            debugBuilder.AppendLine("ディスプレイ幅 = " + Screen.PrimaryScreen.Bounds.Width);
            debugBuilder.AppendLine("ディスプレイ高 = " + Screen.PrimaryScreen.Bounds.Height);
            debugBuilder.AppendLine();

            ComputerInfo computerInfo = new ComputerInfo();
            // Sizes are divided by 1,000,000 with integer division, so the figure is in decimal
            // megabytes and rounded down. Example: 8,589,934,592 bytes is reported as 8589.
            debugBuilder.AppendLine("物理メモリ合計 = " + (computerInfo.TotalPhysicalMemory / 1000000) + "[MB]");
            debugBuilder.AppendLine("物理メモリ未使用 = "+ (computerInfo.AvailablePhysicalMemory / 1000000) + "[MB]");
            debugBuilder.AppendLine("仮想メモリ合計 = " + (computerInfo.TotalVirtualMemory / 1000000) + "[MB]");
            debugBuilder.AppendLine("仮想メモリ未使用 = " + (computerInfo.AvailableVirtualMemory / 1000000) + "[MB]");
            debugBuilder.AppendLine();

            // Every adapter XNA reports gets a description, its current display mode and its
            // default and widescreen flags, followed by a blank line.
            foreach (var adt in GraphicsAdapter.Adapters)
            {

                debugBuilder.AppendLine("説明" + adt.Description.ToString());
                debugBuilder.AppendLine("ディスプレイスペック" + adt.CurrentDisplayMode.ToString());
                debugBuilder.AppendLine("デフォルトアダプタか" + adt.IsDefaultAdapter.ToString());
                debugBuilder.AppendLine("ワイド画面か" + adt.IsWideScreen.ToString());
                debugBuilder.AppendLine();
            }

        }

        //---------------オンライン--------------

        public void CheckConnectionWithWarning()
        {

            // Used where a blocking message box suits. The result overwrites isOnline on every
            // call, so a later failed check marks the game offline again.
            if (!IsOnline())
            {
                System.Windows.Forms.MessageBox.Show("オフライン環境です。インターネットに接続し正しいIPアドレスが設定されていることを確認してください。");
                isOnline = false;
            }
            else
            {
                isOnline = true;
            }
        }

        public static void CheckConnection()
        {

            // This is the static version used by the score methods. It reports being offline
            // through the in-game SetErrorWithTimer dialog, shown for 120, instead of a message
            // box, and it sets isOnline the same way.
            if (!IsOnline())
            {
                SetErrorWithTimer(Dialog.Offline, 120);
                isOnline = false;
            }
            else
            {
                isOnline = true;
            }
        }

        /// <summary>
        /// latestVersion is filled by FetchLatestVersion and compared with PlayerSlot.
        /// updatePrompted keeps the update prompt to one showing per process, and versionUpToDate
        /// is set when no newer version was found.
        /// </summary>
        public static int latestVersion;
        public static bool updatePrompted;
        public static bool versionUpToDate;

        /// <summary>
        /// Does nothing unless Config.AUTOUPDATE is set. It downloads the text at keyNameC followed
        /// by "kmtm_1.txt", decodes it with code page 51932 (EUC-JP) and parses it as an integer.
        /// Any failure, whether in the network, the decoding or the parse, is swallowed and leaves
        /// latestVersion unchanged.
        /// </summary>
        public void FetchLatestVersion()                  //正しいバージョンか確認開始
        {
            if (Config.AUTOUPDATE)
            {
                try
                {
                    string add = keyNameC + "kmtm_1.txt";

                    WebClient client = new WebClient();
                    client.Encoding = Encoding.GetEncoding(51932);
                    string text = client.DownloadString(add).ToString();
                    client.Dispose();

                    latestVersion = int.Parse(text);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// updatePrompted is set before any check, so a No answer, a failed download or an
        /// up-to-date result all stop the prompt from appearing again. Example: latestVersion 12
        /// with PlayerSlot 11 shows the Yes/No box. If the fetch failed and latestVersion is still
        /// 0, the game is treated as up to date.
        /// </summary>
        public void PromptAndInstallUpdate()                  //正しいバージョンか確認終了、アップデート開始
        {
            if (Config.AUTOUPDATE && !updatePrompted)
            {
                updatePrompted = true;

                if (latestVersion > PlayerSlot)
                {

                    System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(
                        "REVOLVER現在のバージョンよりも、新しいバージョンがあります。",
                        "アップデートのご案内",
                        System.Windows.Forms.MessageBoxButtons.YesNo,
                        System.Windows.Forms.MessageBoxIcon.Question);



                    // On Yes, the method shows a notice, probes a URL, downloads the package,
                    // launches it and exits the game. Any exception along this path shows the
                    // "cannot start download" error box, and the game keeps running.
                    if (result == System.Windows.Forms.DialogResult.Yes)
                    {
                        System.Windows.Forms.MessageBox.Show(
                        "ダウンロードが完了したら、現在起動しているファイルの「ウェブダウンロードアップデーター.exe」を実行して、アップデートしてください。",
                        "アップデート場所選択");

                        try
                        {
                            string mti = keyNameA;   //Zipファイルの名前を書く

                            //------------　URLの有効性の確認
                            string url = StringTable.GetString(-1576637972);
                            HttpWebRequest request = null;
                            HttpWebResponse response = null;

                            // The result of this GET is never used. Any exception it throws is
                            // swallowed, and the response is closed in the finally block whenever
                            // one was received.
                            try
                            {
                                request = (HttpWebRequest)WebRequest.Create(url);
                                request.Method = "GET";
                                response = (HttpWebResponse)request.GetResponse();
                            }
                            catch
                            {
                            }
                            finally
                            {
                                if (response != null)
                                {
                                    response.Close();
                                }
                            }


                            Microsoft.VisualBasic.Devices.Network network
                                = new Microsoft.VisualBasic.Devices.Network();

                            // The arguments are address, destination file, empty user name and
                            // password, show the progress UI, a 6000 ms connection timeout and
                            // overwrite an existing file. A cancel from the user does nothing
                            // further.
                            network.DownloadFile(
                                @"" + keyNameC + @"" + @"" + mti + "",
                                @"" + @"" + mti + "",
                                "", "", true, 6000, true,
                                Microsoft.VisualBasic.FileIO.UICancelOption.DoNothing);


                            // The file that gets launched is looked up under the title folder as
                            // the name in keyNameA, and the title folder path, with a quote
                            // character in front, is passed as its argument.
                            string aindir = Path.Combine(
                                            Microsoft.Xna.Framework.Storage.StorageContainer.TitleLocation, ""
                                            + @"" + mti + "");      //ダウンロードしたファイルの名前

                            string avap = "\"" + Microsoft.Xna.Framework.Storage.StorageContainer.TitleLocation;

                            ProcessStartInfo z = new ProcessStartInfo(aindir, avap);            //実行するファイル,実行するファイルに渡す引数
                            Process.Start(z);

                            // Initialized is set and the game exits right after the launched
                            // process starts, so the game is not left running while the update
                            // runs.
                            Initialized = true;
                            this.Exit();
                        }
                        catch
                        {//エラー処理
                            System.Windows.Forms.MessageBox.Show("ダウンロードを開始できません", "エラー",
                                System.Windows.Forms.MessageBoxButtons.OK,
                                System.Windows.Forms.MessageBoxIcon.Error);
                        };

                    }
                    else if (result == System.Windows.Forms.DialogResult.No)
                    {//エラー処理
                        // On No, the method only shows a reminder to check for the latest version
                        // when online; nothing is downloaded.
                        try
                        {
                            System.Windows.Forms.MessageBox.Show("インターネットに接続できる状況で、最新情報を確認しましょう。",
                            "アップデートのご案内");
                        }
                        catch { }

                    }
                }
                else
                {
                    versionUpToDate = true;
                }
            }


        }

        /// <summary>
        /// Checks the connection again only if isOnline is false, then posts the score and reloads
        /// the global table for the current mode. Nothing in this method catches exceptions, so a
        /// network or parse failure throws out to the caller. This differs from LoadGlobalScores,
        /// which turns failures into a dialog.
        /// </summary>
        public static void SubmitScoreAndRefresh(string sNameImput)
        {

            if (!isOnline)
            {
                CheckConnection();
            }
            if (isOnline)
            {
                string add = keyNameC + "l_ys.php";

                // Scores post to keyNameC plus "l_ys.php" by default, or plus "cv.php" in Endless
                // mode.
                if (ScoreDisplayMode == FillState.Endless)
                {
                    add = keyNameC + "cv.php";
                }

                string scoreText = GameFlow.Multiplier.ToString();

                // Scores are left-padded with zeros to ten digits, so a Multiplier of 12345 is
                // sent as "0000012345". Values already ten digits or longer are sent unchanged.
                if (scoreText.Length < 10)
                {
                    string b = string.Empty;
                    for (int i = 0; i < 10 - scoreText.Length; i++)
                    {
                        b += "0";
                    }
                    scoreText = b + scoreText;
                }


                System.Net.WebClient uploader = new System.Net.WebClient();
                NameValueCollection nvc = new NameValueCollection();
                nvc.Add("score", scoreText);
                nvc.Add("Area", GameFlow.HintText);
                nvc.Add("Name", sNameImput);
                nvc.Add("ID", Save.ID);
                nvc.Add("Version", PlayerSlot.ToString());

                nvc.Add("Dummy", "Nyanko");
                uploader.UploadValues(add, nvc);
                uploader.Dispose();



                // After posting, the table file to read is chosen by mode: "hh.txt" for Normal and
                // "akirvdn2015.txt" for Endless.
                if (ScoreDisplayMode == FillState.Normal)
                {
                    add = keyNameC + "hh.txt";
                }
                if (ScoreDisplayMode == FillState.Endless)
                {
                    add = keyNameC + "akirvdn2015.txt";
                }



                WebClient client = new WebClient();
                client.Encoding = Encoding.GetEncoding(51932);
                string text = client.DownloadString(add).ToString();
                client.Dispose();

                StringReader tu = new StringReader(text);

                int i_ill = 0;

                // The current mode's global list is cleared before parsing, so a failure partway
                // through leaves it partly filled.
                if (ScoreDisplayMode == FillState.Normal)
                {
                    Save.scorelist_short_global.Clear();
                }
                if (ScoreDisplayMode == FillState.Endless)
                {
                    Save.scorelist_infinite_global.Clear();
                }

                while (tu.Peek() > -1)
                {
                    if (ScoreDisplayMode == FillState.Normal)
                    {
                        // Each line has its leading zeros trimmed and is split on single spaces.
                        // Field 0 and field 9 are parsed as integers, fields 2 to 7 are joined
                        // with commas, and fields 1 and 8 are passed through as they are. Example:
                        // "0000012345 N a b c d e f X 3" becomes 12345, "N", "a,b,c,d,e,f", "X"
                        // and 3. The raw trimmed line is also kept in messageLines at the same
                        // index.
                        messageLines[i_ill] = tu.ReadLine();
                        messageLines[i_ill] = messageLines[i_ill].TrimStart('0');
                        string[] ArrayValue = messageLines[i_ill].Split(' ');

                        Save.scorelist_short_global.Add(new Scoredata(int.Parse(ArrayValue[0]),
                    ArrayValue[1],
                ArrayValue[2] + "," + ArrayValue[3] + "," + ArrayValue[4] + "," + ArrayValue[5] + "," + ArrayValue[6] + "," + ArrayValue[7],
                    ArrayValue[8],
                    int.Parse(ArrayValue[9])));


                        i_ill++;
                    }
                    if (ScoreDisplayMode == FillState.Endless)
                    {
                        messageLines[i_ill] = tu.ReadLine();
                        messageLines[i_ill] = messageLines[i_ill].TrimStart('0');
                        string[] ArrayValue = messageLines[i_ill].Split(' ');

                        Save.scorelist_infinite_global.Add(new Scoredata(int.Parse(ArrayValue[0]),
                    ArrayValue[1],
                ArrayValue[2] + "," + ArrayValue[3] + "," + ArrayValue[4] + "," + ArrayValue[5] + "," + ArrayValue[6] + "," + ArrayValue[7],
                    ArrayValue[8],
                    int.Parse(ArrayValue[9])));


                        i_ill++;
                    }

                }
                tu.Close();
                // GameFlow.Gap is set to 2 only once the whole table has been read.
                GameFlow.Gap = 2;
            }

        }

        /// <summary>
        /// refrom picks what is fetched: 0 loads the Normal table, 1 loads the Endless table, and 2
        /// loads both and then shows the ScoresDownloaded dialog. Any other value downloads
        /// nothing, but inputDelay is still set to 300. Any exception shows ScoresDownloadFailed.
        /// Because each list is cleared before it is parsed, a failure can leave that list empty or
        /// partly filled, and with refrom 2 a failure on the Endless table leaves the Normal table
        /// already refreshed.
        /// </summary>
        public static void LoadGlobalScores(int refrom)
        {

            if (!isOnline)
            {
                CheckConnection();
            }

            if (isOnline)
            {

                try
                {
                    inputDelay = 300;
                    string url = string.Empty;

                    if (refrom == 0 || refrom == 2)
                    {
                        url = keyNameC + "hh.txt";
                        WebClient shortClient = new WebClient();

                        shortClient = new WebClient();
                        shortClient.Encoding = Encoding.GetEncoding(51932);
                        string shortText = shortClient.DownloadString(url).ToString();
                        shortClient.Dispose();

                        StringReader shortReader = new StringReader(shortText);


                        int i = 0;

                        Save.scorelist_short_global.Clear();

                        // The parse is the same as in SubmitScoreAndRefresh: leading zeros
                        // trimmed, integers from fields 0 and 9, and fields 2 to 7 joined with
                        // commas.
                        while (shortReader.Peek() > -1)
                        {
                            messageLines[i] = shortReader.ReadLine();
                            messageLines[i] = messageLines[i].TrimStart('0');
                            string[] ArrayValue = messageLines[i].Split(' ');


                            Save.scorelist_short_global.Add(new Scoredata(int.Parse(ArrayValue[0]),
                            ArrayValue[1],
                            ArrayValue[2] + "," + ArrayValue[3] + "," + ArrayValue[4] + "," + ArrayValue[5] + "," + ArrayValue[6] + "," + ArrayValue[7],
                            ArrayValue[8],
                            int.Parse(ArrayValue[9])));


                            i++;
                        }
                        shortReader.Close();


                    }
                    if (refrom == 1 || refrom == 2)
                    {
                        url = keyNameC + "akirvdn2015.txt";
                        WebClient infiniteClient = new WebClient();

                        infiniteClient.Encoding = Encoding.GetEncoding(51932);
                        string infiniteText = infiniteClient.DownloadString(url).ToString();
                        infiniteClient.Dispose();

                        StringReader infiniteReader = new StringReader(infiniteText);

                        int i = 0;

                        Save.scorelist_infinite_global.Clear();

                        while (infiniteReader.Peek() > -1)
                        {
                            messageLines[i] = infiniteReader.ReadLine();
                            messageLines[i] = messageLines[i].TrimStart('0');
                            string[] ArrayValue = messageLines[i].Split(' ');


                            Save.scorelist_infinite_global.Add(new Scoredata(int.Parse(ArrayValue[0]),
                            ArrayValue[1],
                            ArrayValue[2] + "," + ArrayValue[3] + "," + ArrayValue[4] + "," + ArrayValue[5] + "," + ArrayValue[6] + "," + ArrayValue[7],
                            ArrayValue[8],
                            int.Parse(ArrayValue[9])));


                            i++;
                        }
                        infiniteReader.Close();
                    }

                    if (refrom == 2)
                    {
                        SetError(Dialog.ScoresDownloaded);
                    }

                }
                catch
                {
                    SetError(Dialog.ScoresDownloadFailed);
                }



            }
        }

        /// <summary>
        /// Uploads the replay file behind the top entry, index 0, of the local list for the current
        /// mode. An empty list, a missing file or any other exception before the upload lands in
        /// the outer catch and shows UploadFailed.
        /// </summary>
        public static void UploadLocalScore()
        {
            if (!isOnline)
            {
                CheckConnection();
            }
            if (isOnline)
            {
                try
                {
                    string o = string.Empty;
                    string p = string.Empty;
                    if (ScoreDisplayMode == FillState.Normal)
                    {
                        o = Save.scorelist_short_local[0].info;
                        p = Save.scorelist_short_local[0].gamertag;
                    }
                    if (ScoreDisplayMode == FillState.Endless)
                    {
                        o = Save.scorelist_infinite_local[0].info;
                        p = Save.scorelist_infinite_local[0].gamertag;
                    }


                    string viewst = string.Empty;
                    if (ScoreDisplayMode == FillState.Normal)
                    {
                        viewst = Path.Combine(StorageContainer.TitleLocation, StringTable.GetString(-1576637515));
                    }
                    if (ScoreDisplayMode == FillState.Endless)
                    {
                        viewst = Path.Combine(StorageContainer.TitleLocation, StringTable.GetString(-1576637495));
                    }

                    // The file name is the entry's gamertag followed by ExtractScoreText of its
                    // info, with a ".vbl" extension, inside a folder under the title location
                    // whose name comes from StringTable for the mode.
                    viewst = Path.Combine(viewst, p + ExtractScoreText(o) + ".vbl");

                    string com = string.Empty;
                    if (ScoreDisplayMode == FillState.Normal)
                    {
                        com = keyNameC + "l_ys.php";
                    }
                    if (ScoreDisplayMode == FillState.Endless)
                    {
                        com = keyNameC + "cv.php";
                    }

                    // FileInfo.Length throws when the file does not exist, which sends control to
                    // the outer catch.
                    FileInfo flif = new FileInfo(viewst);
                    //ファイルサイズを取得する。
                    long wm = flif.Length;

                    // Only files under 500,000 bytes are uploaded; any larger file shows
                    // ReplayTooLarge for 180 and is not sent.
                    if (wm < 500000)
                    {
                        System.Net.WebClient wc = new WebClient();

                        // Upload errors are caught here, so only this step shows UploadFailed from
                        // the inner handler, and ReplayUploaded is shown only when UploadFile
                        // returns normally.
                        try
                        {
                            wc.UploadFile(com, "punyu.exe", viewst);
                            SetError(Dialog.ReplayUploaded);
                        }
                        catch
                        {
                            SetError(Dialog.UploadFailed);
                        }

                    }
                    else
                    {
                        SetErrorWithTimer(Dialog.ReplayTooLarge, 180);
                    }

                }
                catch
                {
                    SetError(Dialog.UploadFailed);
                }



            }
        }

        /// <summary>
        /// The game counts as online when a GET of a fixed status page returns a response without
        /// throwing. HttpWebRequest throws for error status codes and for network failures alike,
        /// so any of those counts as offline. The finally block closes the response after the
        /// return value has been decided.
        /// </summary>
        public static bool IsOnline()
        {
            string add = "http://www.game-scores.example/check/status.html";

            HttpWebRequest req = null;
            HttpWebResponse res = null;
            try
            {
                req = (HttpWebRequest)WebRequest.Create(add);
                req.Method = "GET";
                res = (HttpWebResponse)req.GetResponse();
                System.Console.WriteLine(res.StatusCode);

                return true;


            }
            catch
            {
                return false;
            }

            finally
            {
                if (res != null)

                    res.Close();
            }
        }

        /// <summary>
        /// Downloads a fixed address into "v24a.exe", resolved against the current working
        /// directory, with the progress UI shown, a 6000 ms timeout and overwrite on. This method
        /// has no exception handling, so failures go to its caller.
        /// </summary>
        public void DownloadDataFile()          //アップデートモジュール
        {
            Microsoft.VisualBasic.Devices.Network network = new Microsoft.VisualBasic.Devices.Network();

            network.DownloadFile(
                "http://updates.example/v24a/",
                "v24a.exe",
                "", "", true, 6000, true, Microsoft.VisualBasic.FileIO.UICancelOption.DoNothing);
        }

    }
}
