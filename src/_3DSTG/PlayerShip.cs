/*
 * Drives the player's ship through shared MainGame statics. HandleMovement turns stick or digital
 * input into moves of MainGame.Player.Position. UpdateAim clamps this ship's Position to a box,
 * projects SpawnPosition to the screen and eases Tilt toward the stick, and UpdateRespawnTimer
 * tracks death. SpawnBullets and SpawnShots claim entries in the shared
 * MainGame.PlayerShots.Particles pool by scanning for State 0 and marking each claimed entry State
 * 10, with the pattern chosen by Stage timers, Lives and ShotFrames. PlayExplosion and Draw emit
 * the death effects and the ship model.
 */
using System;
using System.Text;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace _3DSTG
{
    public sealed class PlayerShip
    {
        /// <summary>
        /// Starts at 100 in both the constructor and Reset; UpdateRespawnTimer treats any value at
        /// or below 0 as dead.
        /// </summary>
        public int Health;
        /// <summary>
        /// Counts down one per UpdateRespawnTimer call and is forced back to 5 on every call while
        /// Health is at or below 0, so it only runs down from 5 to 0 over the five calls after
        /// Health rises above 0.
        /// </summary>
        public int RespawnTimer;
        /// <summary>
        /// UpdateAim keeps X in [-5, 5] and Y in [-2.8, 2.8]; Z is never clamped. HandleMovement
        /// moves MainGame.Player's copy, which is this field only when this instance is
        /// MainGame.Player.
        /// </summary>
        public Vector3 Position;
        /// <summary>
        /// Result of projecting SpawnPosition in UpdateAim; only its X feeds NormalizedScreenX
        /// here.
        /// </summary>
        public Vector3 ScreenPoint;
        public Vector3 Offset;
        /// <summary>
        /// Stepped in units of 5 and 10 by UpdateAim and clamped to [-80, 80] there.
        /// </summary>
        public float Tilt;
        /// <summary>
        /// ScreenPoint.X divided by 640, minus 0.5, clamped to [-1, 1]: X 480 gives 0.25, X 0 gives
        /// -0.5.
        /// </summary>
        public float NormalizedScreenX;
        /// <summary>
        /// Never assigned in this class; UpdateAim projects it and PlayExplosion centres effects on
        /// it, while the shot spawners read MainGame.Player's copy.
        /// </summary>
        public Vector3 SpawnPosition;
        /// <summary>
        /// Set to 30 when overdrive starts; nothing reads it.
        /// </summary>
        public int FlashFrames;

        /// <summary>
        /// Sets only Health, RespawnTimer and Position; ScreenPoint, Offset, Tilt,
        /// NormalizedScreenX, SpawnPosition and FlashFrames keep their zero defaults.
        /// </summary>
        public PlayerShip()
        {
            this.Health = 100;
            this.RespawnTimer = 0;
            this.Position = new Vector3(-2f, 0f, 0f);
        }

        /// <summary>
        /// Restores the constructor's values and also zeroes the screen point, offset, tilt and
        /// normalized X, but leaves SpawnPosition and FlashFrames as they were.
        /// </summary>
        public void Reset()
        {
            this.Health = 100;
            this.RespawnTimer = 0;
            this.Position = new Vector3(-2f, 0f, 0f);
            
            this.ScreenPoint = Vector3.Zero;
            this.Offset = Vector3.Zero;
            this.Tilt = 0;
            this.NormalizedScreenX = 0;
            this.RespawnTimer = 0;
        }

        public void UpdateRespawnTimer()
        {
            if (this.RespawnTimer > 0)
            {
                this.RespawnTimer--;
            }
            // Checked after the decrement, so while dead each call ends with the timer at 5:
            // Health 0, timer 5 is decremented to 4 and then reset to 5. Once Health is above 0 it
            // falls 5, 4, …, 0 and stops.
            if (this.Health <= 0)
            {
                this.RespawnTimer = 5;
            }
        }

        /// <summary>
        /// Everything centres on SpawnPosition, not Position. Each of the 200 SkyLayer particles
        /// gets zero velocity and bumps MainGame.SpawnCount, so the count rises by exactly 200 per
        /// call.
        /// </summary>
        public void PlayExplosion()// == Player Death
        {
            for (int i = 0; i < 200; i++)
            {
                MainGame.SkyLayer.AddParticle(this.SpawnPosition, Vector3.Zero);
                MainGame.SpawnCount++;
            }
            MainGame.ParticleEffects.SpawnExplosion(this.SpawnPosition, 250);
            MainGame.ParticleEffects.SpawnShockwave(this.SpawnPosition, 250);

            // Death and RHMBoom are each started twice, interleaved, through the shared listener
            // and emitter.
            MainGame.soundManager.SoundBank.PlayCue("Death", MainGame.soundManager.Listener, MainGame.soundManager.Emitter);
            MainGame.soundManager.SoundBank.PlayCue("RHMBoom", MainGame.soundManager.Listener, MainGame.soundManager.Emitter);
            MainGame.soundManager.SoundBank.PlayCue("Death", MainGame.soundManager.Listener, MainGame.soundManager.Emitter);
            MainGame.soundManager.SoundBank.PlayCue("RHMBoom", MainGame.soundManager.Listener, MainGame.soundManager.Emitter);
        }

        public void UpdateAim()
        {
            if (this.Position.X > 5)
            {
                this.Position.X = 5;
            }
            if (this.Position.X < -5)
            {
                this.Position.X = -5;
            }
            if (this.Position.Y > 2.8)
            {
                this.Position.Y = 2.8f;
            }
            if (this.Position.Y < -2.8)
            {
                this.Position.Y = -2.8f;
            }
            
            // Viewport.Project takes projection, view and world in that order, so LightViewMatrix
            // is used as the projection and Camera.BaseView as the world matrix here.
            this.ScreenPoint = MainGame.Camera.ScreenViewport.Project(this.SpawnPosition, MainGame.LightViewMatrix, MainGame.ViewMatrix, MainGame.Camera.BaseView);
            // The clamp only bites when X lies beyond 960 or below -320; within 0..640 the result
            // stays in [-0.5, 0.5].
            this.NormalizedScreenX = MathHelper.Clamp(((this.ScreenPoint.X / 640f) - 0.5f), -1f, 1f);
            
            // Any nonzero stick Y moves Tilt 5 per call, however far the stick is pushed: negative
            // Y raises it, positive Y lowers it.
            if (MainGame.inputState.LeftStick.Y < 0)
            {
                this.Tilt = this.Tilt + 5;
            }
            if (MainGame.inputState.LeftStick.Y > 0)
            {
                this.Tilt = this.Tilt - 5;
            }

            // Stick at rest: a tilt of exactly ±5 snaps to 0, and anything else moves 10 toward 0.
            // While Tilt stays a multiple of 5 it lands on 0 exactly, e.g. 25 → 15 → 5 → 0, and
            // -10 → 0 in one call.
            if (MainGame.inputState.LeftStick.Y == 0)
            {
                // Without these snaps a tilt of 5 would step to -5 and then back to 5 on the next
                // call, never settling.
                if (this.Tilt == 5)
                {
                    this.Tilt = this.Tilt - 5;
                }
                if (this.Tilt == -5)
                {
                    this.Tilt = this.Tilt + 5;
                }

                if (this.Tilt > 0)
                {
                    this.Tilt = this.Tilt - 10;
                }
                if (this.Tilt < 0)
                {
                    this.Tilt = this.Tilt + 10;
                }
            }

            // The clamp runs after the step, so 80 is reached after 16 steps of 5 from 0 and held
            // while the stick stays pressed.
            this.Tilt = MathHelper.Clamp(this.Tilt, -80, 80);
        }

        /// <summary>
        /// The SetReflected call with false comes before the model render. Keep this order if the
        /// calls are moved.
        /// </summary>
        public void Draw(GraphicsDevice device, TimeSpan time)
        {
            // The identity world is set on every call rather than relying on whatever world an
            // earlier draw left on EffectRenderer.
            MainGame.EffectRenderer.SetWorld(Matrix.Identity);
            MainGame.EffectRenderer.SetReflected(false);

            MainGame.EffectRenderer.DrawSingleModel(MainGame.MainEffects.Model, StringTable.GetString(-1576634558), MainGame.ViewMatrix, MainGame.LightViewMatrix, device, time);
        }

        /// <summary>
        /// Moves MainGame.Player.Position, not this ship's Position. Nothing moves while either
        /// pause flag is set.
        /// </summary>
        public void HandleMovement()
        {
            // Speed is 1.5 only when ShakeTimer is exactly 0; any other value, including a
            // negative one, leaves 1.0.
            float speed = 1.0f;
            if ((MainGame.IsPaused == false) && (MainGame.IsDebugMenuOpen == false))
            {
                if (MainGame.Stage.ShakeTimer == 0)
                {
                    speed = 1.5f;
                }
                // Stick input beyond a 0.1 dead zone on either axis takes priority; the digital
                // Up/Down/Left/Right frame counters are read only when the stick is inside it on
                // both axes.
                if ((Math.Abs(MainGame.inputState.LeftStick.X) > 0.1f) || (Math.Abs(MainGame.inputState.LeftStick.Y) > 0.1f))
                {// If Stick is notched
                    
                    // Only an exact full corner, with both axes at magnitude 1, is scaled by
                    // 0.7065 (near 1/√2) so the diagonal step matches a straight one: at speed 1.5
                    // a straight push moves 0.1, and the corner moves 0.0707 per axis, about 0.1
                    // overall. The scaled values are written back into inputState.LeftStick, so
                    // any later reader of LeftStick sees the reduced values.
                    if (((Math.Abs(MainGame.inputState.LeftStick.X) == 1f)&&(Math.Abs(MainGame.inputState.LeftStick.Y) == 1f)))
                    {
                        MainGame.inputState.LeftStick.X = MainGame.inputState.LeftStick.X * 0.7065f;
                        MainGame.inputState.LeftStick.Y = MainGame.inputState.LeftStick.Y * 0.7065f;
                        MainGame.Player.Position.X = MainGame.Player.Position.X + (MainGame.inputState.LeftStick.X * speed / 15f);
                        MainGame.Player.Position.Y = MainGame.Player.Position.Y + (MainGame.inputState.LeftStick.Y * speed / 15f);
                    }
                    else
                    {
                        // Partial pushes move in proportion to the stick, e.g. X 0.5 at speed 1.0
                        // moves 0.5/15 ≈ 0.033.
                        MainGame.Player.Position.X = MainGame.Player.Position.X + (MainGame.inputState.LeftStick.X * speed / 15f);
                        MainGame.Player.Position.Y = MainGame.Player.Position.Y + (MainGame.inputState.LeftStick.Y * speed / 15f);
                    }                   
                }
                else
                {
                    // Digital steps are 0.0666 on a straight press and 0.0471 per axis on a
                    // diagonal, since 0.0471·√2 ≈ 0.0666; at speed 1.5 a straight press moves
                    // 0.0999, close to the stick's 0.1. Right is checked before Left, so holding
                    // both moves right.
                    if (MainGame.inputState.UpFrames > 0)
                    {
                        if (MainGame.inputState.RightFrames > 0)
                        {
                            MainGame.Player.Position.Y = MainGame.Player.Position.Y + (0.0471f * speed);
                            MainGame.Player.Position.X = MainGame.Player.Position.X + (0.0471f * speed);
                        }
                        else if (MainGame.inputState.LeftFrames > 0)
                        {
                            MainGame.Player.Position.Y = MainGame.Player.Position.Y + (0.0471f * speed);
                            MainGame.Player.Position.X = MainGame.Player.Position.X - (0.0471f * speed);
                        }
                        else
                        {
                            MainGame.Player.Position.Y = MainGame.Player.Position.Y + (0.0666f * speed);
                        }
                    }
                    // Not an else of the Up block: with Up and Down both held the vertical moves
                    // cancel, and a held Right or Left is applied once by each block, doubling it.
                    if (MainGame.inputState.DownFrames > 0)
                    {
                        if (MainGame.inputState.RightFrames > 0)
                        {
                            MainGame.Player.Position.Y = MainGame.Player.Position.Y - (0.0471f * speed);
                            MainGame.Player.Position.X = MainGame.Player.Position.X + (0.0471f * speed);
                        }
                        else if (MainGame.inputState.LeftFrames > 0)
                        {
                            MainGame.Player.Position.Y = MainGame.Player.Position.Y - (0.0471f * speed);
                            MainGame.Player.Position.X = MainGame.Player.Position.X - (0.0471f * speed);
                        }
                        else
                        {
                            MainGame.Player.Position.Y = MainGame.Player.Position.Y - (0.0666f * speed);
                        }
                    }

                    // Pure horizontal moves happen only with no vertical held, so they never stack
                    // on a diagonal step.
                    if ((MainGame.inputState.UpFrames == 0)&&(MainGame.inputState.DownFrames == 0))
                    {
                        if (MainGame.inputState.RightFrames > 0)
                        {
                            MainGame.Player.Position.X = MainGame.Player.Position.X + (0.0666f * speed);
                        }
                        else if (MainGame.inputState.LeftFrames > 0)
                        {
                            MainGame.Player.Position.X = MainGame.Player.Position.X - (0.0666f * speed);
                        }
                    }
                }

                // Inside the pause check, so shake drift stops while paused. Each call pushes X
                // back by ShakeTimer·0.005; ShakeTimer 20 gives -0.1 on top of the 1.0-speed move.
                if (MainGame.Stage.ShakeTimer > 0)
                {
                    MainGame.Player.Position.X = MainGame.Player.Position.X - (MainGame.Stage.ShakeTimer*0.005f);
                }
            }
            
        }

        /// <summary>
        /// Fills free entries of the shared PlayerShots.Particles pool with this frame's shots. A free
        /// entry is one with State 0, and taken entries are marked State 10. slot is never reset
        /// between groups, so each later shot takes the next free entry after the one before.
        /// </summary>
        public void SpawnBullets()
        {
            // The fire sound plays only in the first two frames and only when GameFlow.Mode is 0, so
            // a held trigger does not restart the cue every frame.
            if (MainGame.ElapsedFrames < 2)
            {
                if (MainGame.GameFlow.Mode == 0)
                {
                    MainGame.soundManager.SoundBank.PlayCue("RHMShoot", MainGame.soundManager.Listener, MainGame.soundManager.Emitter);
                }
            }

            // Each call rescans from entry 0, so entries freed since the last call are reused
            // first.
            int slot = 0;

            // The forward pair fires when there are no missiles, or when ShotFrames is past 45.
            // With missiles at 45 or below, the spinning Kind 2 pattern fires instead of this
            // pair.
            if ((MainGame.Stage.CooldownTimer <= 0) || (MainGame.ShotFrames > 45))
            {
                while (MainGame.PlayerShots.Particles[slot].State != 0)
                {
                    slot = slot + 1;
                }
                // Marking State 10 before the next scan is what makes that scan step past this
                // entry, so two shots never share one.
                MainGame.PlayerShots.Particles[slot].State = 10;
                MainGame.PlayerShots.Particles[slot].Frame = 0;
                MainGame.PlayerShots.Particles[slot].Kind = 0;
                MainGame.PlayerShots.Particles[slot].VelocityX = 2f;
                MainGame.PlayerShots.Particles[slot].VelocityY = 0f;
                // The spawn offset comes from MainGame.GetTiltedOffset with argument Lives·12,
                // e.g. 36 for 3 lives; the second shot of the pair uses 180 less.
                MainGame.PlayerShots.Particles[slot].Position = MainGame.GetTiltedOffset(MainGame.Lives * 12);
                
                // During a combo the offset is replaced, not added to: the argument halves to
                // Lives·6 and the result is scaled by 3.
                if (MainGame.Stage.ComboTimer > 0)
                {
                    MainGame.PlayerShots.Particles[slot].Position = MainGame.GetTiltedOffset(MainGame.Lives * 6) * 3f;
                }
                // The offset is relative: the spawn point is added and X gets 1 more, so offset
                // (0, 0.5, 0) with spawn (2, 1, 0) starts the shot at (3, 1.5, 0).
                MainGame.PlayerShots.Particles[slot].Position.X = MainGame.PlayerShots.Particles[slot].Position.X + MainGame.Player.SpawnPosition.X + 1;
                MainGame.PlayerShots.Particles[slot].Position.Y = MainGame.PlayerShots.Particles[slot].Position.Y + MainGame.Player.SpawnPosition.Y;
                MainGame.PlayerShots.Particles[slot].Position.Z = MainGame.PlayerShots.Particles[slot].Position.Z + MainGame.Player.SpawnPosition.Z;

                while (MainGame.PlayerShots.Particles[slot].State != 0)
                {
                    slot = slot + 1;
                }
                MainGame.PlayerShots.Particles[slot].State = 10;
                MainGame.PlayerShots.Particles[slot].Frame = 0;
                MainGame.PlayerShots.Particles[slot].Kind = 0;
                MainGame.PlayerShots.Particles[slot].VelocityX = 2f;
                MainGame.PlayerShots.Particles[slot].VelocityY = 0f;
                // With 3 lives the pair's arguments are 36 and -144 out of combo.
                MainGame.PlayerShots.Particles[slot].Position = MainGame.GetTiltedOffset((MainGame.Lives * 12) - 180);
               
                if (MainGame.Stage.ComboTimer > 0)
                {
                    // Combo pair arguments are Lives·6 and Lives·6−120, e.g. 18 and -102 for 3
                    // lives.
                    MainGame.PlayerShots.Particles[slot].Position = MainGame.GetTiltedOffset((MainGame.Lives * 6) - 120) * 3f;
                }
                MainGame.PlayerShots.Particles[slot].Position.X = MainGame.PlayerShots.Particles[slot].Position.X + MainGame.Player.SpawnPosition.X + 1;
                MainGame.PlayerShots.Particles[slot].Position.Y = MainGame.PlayerShots.Particles[slot].Position.Y + MainGame.Player.SpawnPosition.Y;
                MainGame.PlayerShots.Particles[slot].Position.Z = MainGame.PlayerShots.Particles[slot].Position.Z + MainGame.Player.SpawnPosition.Z;

            }

            // A combo adds a third forward shot in any missile state. Its combo argument
            // Lives·6−240 completes a set spaced 120 apart with the pair's: 18, -102 and -222 for
            // 3 lives.
            if (MainGame.Stage.ComboTimer > 0)
            {
                while (MainGame.PlayerShots.Particles[slot].State != 0)
                {
                    slot = slot + 1;
                }
                MainGame.PlayerShots.Particles[slot].State = 10;
                MainGame.PlayerShots.Particles[slot].Frame = 0;
                MainGame.PlayerShots.Particles[slot].Kind = 0;
                MainGame.PlayerShots.Particles[slot].VelocityX = 2f;
                MainGame.PlayerShots.Particles[slot].VelocityY = 0f;
                MainGame.PlayerShots.Particles[slot].Position = MainGame.GetTiltedOffset((MainGame.Lives * 12) - 180);
                
                if (MainGame.Stage.ComboTimer > 0)
                {
                    MainGame.PlayerShots.Particles[slot].Position = MainGame.GetTiltedOffset((MainGame.Lives * 6) - 240) * 3f;
                }
                MainGame.PlayerShots.Particles[slot].Position.X = MainGame.PlayerShots.Particles[slot].Position.X + MainGame.Player.SpawnPosition.X + 1;
                MainGame.PlayerShots.Particles[slot].Position.Y = MainGame.PlayerShots.Particles[slot].Position.Y + MainGame.Player.SpawnPosition.Y;
                MainGame.PlayerShots.Particles[slot].Position.Z = MainGame.PlayerShots.Particles[slot].Position.Z + MainGame.Player.SpawnPosition.Z;

            }

            // Missile pickups add rear fire. Past a ShotFrames of 45 it is a pair moving at -2
            // from three units behind. Otherwise it is four Kind 2 shots.
            if (MainGame.Stage.CooldownTimer > 0)
            {
                if (MainGame.ShotFrames > 45)
                {
                    while (MainGame.PlayerShots.Particles[slot].State != 0)
                    {
                        slot = slot + 1;
                    }
                    MainGame.PlayerShots.Particles[slot].State = 10;
                    MainGame.PlayerShots.Particles[slot].Frame = 0;
                    MainGame.PlayerShots.Particles[slot].Kind = 0;
                    // Rear shots mirror the forward values: VelocityX is -2 instead of 2, and the
                    // combo offset uses Lives·18 scaled by 2 rather than Lives·6 scaled by 3.
                    MainGame.PlayerShots.Particles[slot].VelocityX = -2f;
                    MainGame.PlayerShots.Particles[slot].VelocityY = 0f;
                    MainGame.PlayerShots.Particles[slot].Position = MainGame.GetTiltedOffset(MainGame.Lives * 12);
                    
                    if (MainGame.Stage.ComboTimer > 0)
                    {
                        MainGame.PlayerShots.Particles[slot].Position = MainGame.GetTiltedOffset(MainGame.Lives * 18) * 2f;
                    }
                    MainGame.PlayerShots.Particles[slot].Position.X = MainGame.PlayerShots.Particles[slot].Position.X + MainGame.Player.SpawnPosition.X - 3;
                    MainGame.PlayerShots.Particles[slot].Position.Y = MainGame.PlayerShots.Particles[slot].Position.Y + MainGame.Player.SpawnPosition.Y;
                    MainGame.PlayerShots.Particles[slot].Position.Z = MainGame.PlayerShots.Particles[slot].Position.Z + MainGame.Player.SpawnPosition.Z;

                    //2
                    while (MainGame.PlayerShots.Particles[slot].State != 0)
                    {
                        slot = slot + 1;
                    }
                    MainGame.PlayerShots.Particles[slot].State = 10;
                    MainGame.PlayerShots.Particles[slot].Frame = 0;
                    MainGame.PlayerShots.Particles[slot].Kind = 0;
                    MainGame.PlayerShots.Particles[slot].VelocityX = -2f;
                    MainGame.PlayerShots.Particles[slot].VelocityY = 0f;
                    MainGame.PlayerShots.Particles[slot].Position = MainGame.GetTiltedOffset((MainGame.Lives * 12) - 180);
                    
                    if (MainGame.Stage.ComboTimer > 0)
                    {
                        // Second rear shot: its combo argument is Lives·18−180, so the rear pair's
                        // arguments are 180 apart both in and out of combo.
                        MainGame.PlayerShots.Particles[slot].Position = MainGame.GetTiltedOffset((MainGame.Lives * 18) - 180) * 2f;
                    }
                    MainGame.PlayerShots.Particles[slot].Position.X = MainGame.PlayerShots.Particles[slot].Position.X + MainGame.Player.SpawnPosition.X - 3;
                    MainGame.PlayerShots.Particles[slot].Position.Y = MainGame.PlayerShots.Particles[slot].Position.Y + MainGame.Player.SpawnPosition.Y;
                    MainGame.PlayerShots.Particles[slot].Position.Z = MainGame.PlayerShots.Particles[slot].Position.Z + MainGame.Player.SpawnPosition.Z;

                }
                else
                {
                    // Four shots start at the spawn point with unit-speed headings 90° apart. The
                    // whole cross turns 4° per ShotFrames step. At ShotFrames 10 the first heads
                    // at -40°, giving velocity (0.766, -0.643). Each Position is overwritten with
                    // the spawn point after the turret branch, so the turret offset does not
                    // change where these start.
                    while (MainGame.PlayerShots.Particles[slot].State != 0)
                    {
                        slot = slot + 1;
                    }
                    MainGame.PlayerShots.Particles[slot].State = 10;
                    MainGame.PlayerShots.Particles[slot].Frame = 0;
                    MainGame.PlayerShots.Particles[slot].Kind = 2;
                    float dirX = new float();
                    float dirY = new float();
                    // ShotFrames 0 heads at 0° with velocity (1, 0); each step of ShotFrames turns
                    // the heading 4° the other way, so 90 steps make a full turn.
                    dirX = (float)Math.Cos(MathHelper.ToRadians(-MainGame.ShotFrames*4));
                    dirY = (float)Math.Sin(MathHelper.ToRadians(-MainGame.ShotFrames*4));
                    MainGame.PlayerShots.Particles[slot].VelocityX = dirX * 1f;
                    MainGame.PlayerShots.Particles[slot].VelocityY = dirY * 1f;
                    if (MainGame.Stage.ComboTimer > 0)
                    {
                        MainGame.PlayerShots.Particles[slot].Position = MainGame.GetTiltedOffset(MainGame.Lives * 18) * 2f;
                    }
                    MainGame.PlayerShots.Particles[slot].Position.X = MainGame.Player.SpawnPosition.X;
                    MainGame.PlayerShots.Particles[slot].Position.Y = MainGame.Player.SpawnPosition.Y;
                    MainGame.PlayerShots.Particles[slot].Position.Z = MainGame.Player.SpawnPosition.Z;

                    //2
                    while (MainGame.PlayerShots.Particles[slot].State != 0)
                    {
                        slot = slot + 1;
                    }
                    MainGame.PlayerShots.Particles[slot].State = 10;
                    MainGame.PlayerShots.Particles[slot].Frame = 0;
                    MainGame.PlayerShots.Particles[slot].Kind = 2;
                    // The second shot trails the first by 90°: at ShotFrames 10 it heads at -130°,
                    // velocity (-0.643, -0.766).
                    dirX = (float)Math.Cos(MathHelper.ToRadians((-MainGame.ShotFrames*4) - 90));
                    dirY = (float)Math.Sin(MathHelper.ToRadians((-MainGame.ShotFrames*4) - 90));
                    MainGame.PlayerShots.Particles[slot].VelocityX = dirX * 1f;
                    MainGame.PlayerShots.Particles[slot].VelocityY = dirY * 1f;
                    if (MainGame.Stage.ComboTimer > 0)
                    {
                        MainGame.PlayerShots.Particles[slot].Position = MainGame.GetTiltedOffset((MainGame.Lives * 18) - 180) * 2f;
                    }
                    MainGame.PlayerShots.Particles[slot].Position.X = MainGame.Player.SpawnPosition.X;
                    MainGame.PlayerShots.Particles[slot].Position.Y = MainGame.Player.SpawnPosition.Y;
                    MainGame.PlayerShots.Particles[slot].Position.Z = MainGame.Player.SpawnPosition.Z;

                    //3
                    while (MainGame.PlayerShots.Particles[slot].State != 0)
                    {
                        slot = slot + 1;
                    }
                    MainGame.PlayerShots.Particles[slot].State = 10;
                    MainGame.PlayerShots.Particles[slot].Frame = 0;
                    MainGame.PlayerShots.Particles[slot].Kind = 2;
                    // The third is opposite the first: at ShotFrames 10 it heads at -220°,
                    // velocity (-0.766, 0.643).
                    dirX = (float)Math.Cos(MathHelper.ToRadians((-MainGame.ShotFrames*4) - 180));
                    dirY = (float)Math.Sin(MathHelper.ToRadians((-MainGame.ShotFrames*4) - 180));
                    MainGame.PlayerShots.Particles[slot].VelocityX = dirX * 1f;
                    MainGame.PlayerShots.Particles[slot].VelocityY = dirY * 1f;

                    if (MainGame.Stage.ComboTimer > 0)
                    {
                        MainGame.PlayerShots.Particles[slot].Position = MainGame.GetTiltedOffset(MainGame.Lives * 18) * 2f;
                    }
                    MainGame.PlayerShots.Particles[slot].Position.X = MainGame.Player.SpawnPosition.X;
                    MainGame.PlayerShots.Particles[slot].Position.Y = MainGame.Player.SpawnPosition.Y;
                    MainGame.PlayerShots.Particles[slot].Position.Z = MainGame.Player.SpawnPosition.Z;

                    //4
                    while (MainGame.PlayerShots.Particles[slot].State != 0)
                    {
                        slot = slot + 1;
                    }
                    MainGame.PlayerShots.Particles[slot].State = 10;
                    MainGame.PlayerShots.Particles[slot].Frame = 0;
                    MainGame.PlayerShots.Particles[slot].Kind = 2;
                    // The fourth leads the first by 90°: at ShotFrames 10 it heads at 50°,
                    // velocity (0.643, 0.766). The four velocities always sum to zero.
                    dirX = (float)Math.Cos(MathHelper.ToRadians((-MainGame.ShotFrames * 4) + 90));
                    dirY = (float)Math.Sin(MathHelper.ToRadians((-MainGame.ShotFrames * 4) + 90));
                    MainGame.PlayerShots.Particles[slot].VelocityX = dirX * 1;
                    MainGame.PlayerShots.Particles[slot].VelocityY = dirY * 1;
                    if (MainGame.Stage.ComboTimer > 0)
                    {
                        MainGame.PlayerShots.Particles[slot].Position = MainGame.GetTiltedOffset((MainGame.Lives * 18) - 180) * 2f;
                    }
                    MainGame.PlayerShots.Particles[slot].Position.X = MainGame.Player.SpawnPosition.X;
                    MainGame.PlayerShots.Particles[slot].Position.Y = MainGame.Player.SpawnPosition.Y;
                    MainGame.PlayerShots.Particles[slot].Position.Z = MainGame.Player.SpawnPosition.Z;
                }

            }
        }

        /// <summary>
        /// Fires Kind 1 shots at speed 4 into the same pool, with the same scan-and-mark rule as
        /// SpawnBullets: one forward shot from 4 units ahead of the spawn point, split into an
        /// up/down pair during BonusHold, plus a rear shot while CooldownTimer is positive.
        /// </summary>
        public void SpawnShots()
        {
            // The cue plays only when ShakeTimer is exactly 19, GameFlow.Mode is 0 and fewer than
            // 2 frames have elapsed; all three must hold in the same call.
            if (MainGame.Stage.ShakeTimer == 19)
            {
                if (MainGame.GameFlow.Mode == 0)
                {
                    if (MainGame.ElapsedFrames < 2)
                    {
                        MainGame.soundManager.SoundBank.PlayCue(StringTable.GetString(-1576648194), MainGame.soundManager.Listener, MainGame.soundManager.Emitter);
                    }
                }
            }


            // Entries already claimed by SpawnBullets hold State 10, so this scan skips them.
            int slot = 0;

            while (MainGame.PlayerShots.Particles[slot].State != 0)
            {
                slot = slot + 1;
            }
            MainGame.PlayerShots.Particles[slot].State = 10;
            MainGame.PlayerShots.Particles[slot].Frame = 0;
            MainGame.PlayerShots.Particles[slot].Kind = 1;
            MainGame.PlayerShots.Particles[slot].VelocityX = 4f;
            MainGame.PlayerShots.Particles[slot].VelocityY = 0f;
            MainGame.PlayerShots.Particles[slot].Position.X = MainGame.Player.SpawnPosition.X + 4;
            MainGame.PlayerShots.Particles[slot].Position.Y = MainGame.Player.SpawnPosition.Y;
            MainGame.PlayerShots.Particles[slot].Position.Z = MainGame.Player.SpawnPosition.Z;

            // BonusHold turns the single forward shot into a spread. The entry just filled gets
            // VelocityY 1 and moves one unit along the rotated up vector, and a second entry gets
            // VelocityY -1 and moves one unit the opposite way.
            if (MainGame.Stage.BonusHold > 0)
            {
                MainGame.PlayerShots.Particles[slot].VelocityY = 1f;
                Vector3 up = new Vector3(0f, 1f, 0f);  // This will be our up vector     
                // Transforming by Camera.YawPitchRotation makes the one-unit offset follow the
                // camera's rotation instead of world Y.
                up = Vector3.Transform(up, MainGame.Camera.YawPitchRotation);
                MainGame.PlayerShots.Particles[slot].Position = MainGame.PlayerShots.Particles[slot].Position + up;


                // slot still points at the first shot, whose State 10 makes this scan move on.
                while (MainGame.PlayerShots.Particles[slot].State != 0)
                {
                    slot = slot + 1;
                }
                MainGame.PlayerShots.Particles[slot].State = 10;
                MainGame.PlayerShots.Particles[slot].Frame = 0;
                MainGame.PlayerShots.Particles[slot].Kind = 1;
                MainGame.PlayerShots.Particles[slot].VelocityX = 4f;
                MainGame.PlayerShots.Particles[slot].VelocityY = -1f;
                MainGame.PlayerShots.Particles[slot].Position.X = MainGame.Player.SpawnPosition.X + 4;
                MainGame.PlayerShots.Particles[slot].Position.Y = MainGame.Player.SpawnPosition.Y;
                MainGame.PlayerShots.Particles[slot].Position.Z = MainGame.Player.SpawnPosition.Z;

                up = new Vector3(0f, -1f, 0f);
                up = Vector3.Transform(up, MainGame.Camera.YawPitchRotation);
                MainGame.PlayerShots.Particles[slot].Position = MainGame.PlayerShots.Particles[slot].Position + up;
            }

            // The rear shot mirrors the forward one, with VelocityX -4 from 4 units behind the
            // spawn point, and gets no spread even during BonusHold.
            if (MainGame.Stage.CooldownTimer > 0)
            {
                while (MainGame.PlayerShots.Particles[slot].State != 0)
                {
                    slot = slot + 1;
                }
                MainGame.PlayerShots.Particles[slot].State = 10;
                MainGame.PlayerShots.Particles[slot].Frame = 0;
                MainGame.PlayerShots.Particles[slot].Kind = 1;
                MainGame.PlayerShots.Particles[slot].VelocityX = -4f;
                MainGame.PlayerShots.Particles[slot].VelocityY = 0f;
                MainGame.PlayerShots.Particles[slot].Position.X = MainGame.Player.SpawnPosition.X - 4;
                MainGame.PlayerShots.Particles[slot].Position.Y = MainGame.Player.SpawnPosition.Y;
                MainGame.PlayerShots.Particles[slot].Position.Z = MainGame.Player.SpawnPosition.Z;
            }
        }

    }
}
