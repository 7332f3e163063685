/*
 * Handles the game class's per-frame state upkeep: seeding and resetting a run, two fixed-size
 * pools (12288 objects, 1024 effects), a list of scripts that are dropped when they report they
 * are finished, animation clip playback, light-marker drawing and camera control from keyboard and
 * gamepad. Most members work on static fields of the partial class, so ResetGame, the spawn
 * helpers and the update loops all share the same counts and arrays. Spawning writes at the
 * current count, updating compacts the live range by swapping, and resetting zeroes the counts.
 * InitObjectPool and InitEffectPool must run before ResetGame, because ExpireObjects indexes every
 * slot of both arrays.
 */
using System;
using System.Runtime.InteropServices;
using XSIXNARuntime;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace _3DSTG
{
    public sealed partial class MainGame : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Picks the starting noise position for a run. A fresh seed comes from the millisecond
        /// part of the clock, from 0 to 999, and replaces the seed history. With UseSavedSeed set,
        /// the first recorded seed is reused, so that path needs SeedHistory to hold at least one
        /// entry. ShuffleSlots runs in both branches, after NoiseIndex is set.
        /// </summary>
        public static void SeedRandom()
        {
            Phase = 0;
            if (!UseSavedSeed)
            {
                // For example, a clock reading ending in .437 seconds gives a seed of 437.
                int second = (DateTime.Now.Millisecond) % 1000;
                // Clearing before adding puts the fresh seed at index 0, the slot that the
                // saved-seed branch reads.
                SeedHistory.Clear();
                GC.Collect();
                SeedHistory.Add((UInt32)second);
                NoiseIndex = second;
            }
            else
            {
                NoiseIndex = (int)SeedHistory[0];
            }
            ShuffleSlots();
        }

        /// <summary>
        /// Returns every run counter, the score and each subsystem to its starting state, and
        /// switches the flow view to the first menu slot. ExpireObjects sets a negative lifetime on
        /// every pool slot before the counts are zeroed. UpdateFirstScript gives the first script
        /// one update at CurrentTime and removes it if it reports itself done. Both pools must
        /// already be allocated.
        /// </summary>
        public static void ResetGame()
        {
            Stage.ResetState();
            ElapsedFrames = 0;
            LoopCount = 0;
            Lives = 0;
            Bombs = 0;
            ActivePreset = MenuKind.None;
            ActiveIndex = 0;
            Combo = 0;
            ShakeAmount = 0f;
            ResetFrame = 0;
            StartFrame = 0;
            Score = 0;
            GameFlow.CurrentView = GameFlowComponent.MenuSlot.First;
            Player.Reset();
            PlayerShots.ResetParticles();
            Spawner.ResetAll();
            Bosses.ResetAll();
            EnemyBullets.Reset();
            ParticleEffects.Reset();
            GameEffects.Reset();
            ExpireObjects();
            UpdateFirstScript();
            // Zeroing the counts after ExpireObjects leaves both pools empty, so the next
            // SpawnObject or SpawnEffect writes into slot 0.
            InstanceCount = 0;
            EffectCount = 0;
            Combo = 0;
            HitCount = 0;
            MissCount = 0;
            // A full collection runs last, after every subsystem has dropped its state.
            GC.Collect();
        }

        /// <summary>
        /// Overwrites the first 8192 entries of Vertices with white vertices at the origin, then
        /// uploads the whole array to VertexData. Vertices must hold at least 8192 entries or the
        /// loop throws.
        /// </summary>
        public void ResetVertices()
        {
            for (int i = 0; i < 8192; i++)
            {
                Vertices[i] = new VertexPositionColor(new Vector3(0, 0, 0), Color.White);
            }
            VertexData.SetData(Vertices);
        }

        #region  UNLOAD

        /// <summary>
        /// Releases every asset loaded through this game's ContentManager.
        /// </summary>
        protected override void  UnloadContent()
        {
            Content.Unload();
        }

        #endregion

        #region UPDATES

        /// <summary>
        /// Pushes the current matrices to each render layer. The sky, cloud, mountain, hill, bullet
        /// and enemy layers always get ViewMatrix with LightViewMatrix. The player, shield and
        /// particle layers get ProjectionMatrix together with either the camera's shifted view
        /// (when Save.unrotatebg is set) or ViewMatrix. Call it after the view matrices and the
        /// camera are updated for the frame, so the layers receive the current values.
        /// </summary>
        private void ApplyLayerMatrices()
        {
            SkyLayer.SetMatrices(ViewMatrix, LightViewMatrix);
            CloudLayer.SetMatrices(ViewMatrix, LightViewMatrix);
            MountainLayer.SetMatrices(ViewMatrix, LightViewMatrix);
            HillLayer.SetMatrices(ViewMatrix, LightViewMatrix);
            BulletLayer.SetMatrices(ViewMatrix, LightViewMatrix);
            EnemyLayer.SetMatrices(ViewMatrix, LightViewMatrix);

            if (Save.unrotatebg)
            {
                PlayerLayer.SetMatrices(Camera.ShiftedView, ProjectionMatrix);
                ShieldLayer.SetMatrices(Camera.ShiftedView, ProjectionMatrix);
                ParticleLayer.SetMatrices(Camera.ShiftedView, ProjectionMatrix);
            }
            else
            {
                PlayerLayer.SetMatrices(ViewMatrix, ProjectionMatrix);
                ShieldLayer.SetMatrices(ViewMatrix, ProjectionMatrix);
                ParticleLayer.SetMatrices(ViewMatrix, ProjectionMatrix);
            }

        }

        /// <summary>
        /// Counts SpawnTimer down by the frame's elapsed time. Once it reaches zero or below, half
        /// a second is added instead of a reset, so the overshoot carries over: 0.02 s left with a
        /// 0.05 s frame gives -0.03 s, then 0.47 s. Only one half second is added per call, so a
        /// longer frame leaves the timer negative until later calls catch up.
        /// </summary>
        private void TickSpawnTimer(GameTime gameTime)
        {
            SpawnTimer = SpawnTimer - gameTime.ElapsedGameTime;
            if (SpawnTimer <= TimeSpan.Zero)
            {
                SpawnTimer = SpawnTimer+TimeSpan.FromSeconds(0.5);
            }
        }

        /// <summary>
        /// Starts a new pooled object in the first unused slot. Once all 12288 slots are live, the
        /// request is dropped silently.
        /// </summary>
        public static void SpawnObject(Vector3 position, int kind)
        {
            if (InstanceCount < 12288)
            {
                InstancedObjects[InstanceCount++].Initialize(RandomSource, position, kind);
            }
        }

        /// <summary>
        /// Updates every live object and compacts the pool in place. An object whose Update returns
        /// false is swapped with the last live one and the count shrinks. Live objects therefore
        /// stay in slots 0 to InstanceCount-1, though their order changes.
        /// </summary>
        public void UpdateObjects(float elapsed)
        {
            int index = 0;
            while (index < InstanceCount)
            {
                if (InstancedObjects[index].Update(elapsed))
                {
                    index++;
                }
                else
                {
                    //move the expired object to the end
                    GameObject expired = InstancedObjects[index];
                    // The index is not advanced, so the object just moved into this slot is
                    // updated in the same pass. Example: with 5 live objects and slot 1 expiring,
                    // slot 1 takes object 4, slot 4 holds the expired one, the count becomes 4 and
                    // slot 1 is checked again.
                    InstancedObjects[index] = InstancedObjects[--InstanceCount];
                    // Keeping the expired entry past the count lets SpawnObject reuse that slot
                    // later.
                    InstancedObjects[InstanceCount] = expired;
                }
            }
        }

        /// <summary>
        /// Allocates the 12288-slot object array and marks it empty; SpawnObject then fills slots
        /// from 0 upward.
        /// </summary>
        public void InitObjectPool()
        {
            InstancedObjects = new GameObject[12288];
            InstanceCount = 0;
            for (int i = 0; i < InstanceCount; i++)
            {
                InstancedObjects[i].Initialize(RandomSource);
            }
        }

        /// <summary>
        /// Runs each script once with the frame's time and removes any whose UpdateAndCheckAlive
        /// returns false. The index only advances when a script stays, so after a removal the next
        /// script, now shifted into the same index, is not skipped.
        /// </summary>
        private void UpdateScripts(GameTime gameTime)
        {
            int i = 0;
            while (i < Scripts.Count)
            {
                if (!Scripts[i].UpdateAndCheckAlive(gameTime))
                {
                    Scripts.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
        }

        /// <summary>
        /// Gives only the first script one update at CurrentTime and removes it if it reports
        /// itself done. An empty list is left alone.
        /// </summary>
        public static void UpdateFirstScript()
        {
            int i = 0;
            if (Scripts.Count > 0)
            {
                if (!Scripts[i].UpdateAndCheckAlive(CurrentTime))
                {
                    Scripts.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Adds one bullet particle at the origin with zero velocity and counts it in SpawnCount.
        /// </summary>
        private void SpawnSingleShot()
        {
            BulletLayer.AddParticle(new Vector3(0, 0, 0), new Vector3(0, 0, 0));
            SpawnCount++;
        }

        /// <summary>
        /// Adds four enemy particles with zero velocity, each at its own random point from
        /// RandomCirclePosition.
        /// </summary>
        private void SpawnEnemyGroup()
        {
            for (int i = 0; i < 4; ++i)
            {
                EnemyLayer.AddParticle(RandomCirclePosition(), new Vector3(0, 0, 0));
                SpawnCount++;
            }
        }

        /// <summary>
        /// Adds five particles. Each coordinate is a signed random value that is scaled and shifted
        /// per axis: times 350 plus 20 on X, times 150 plus 50 on Y, and times 200 on Z.
        /// </summary>
        private void SpawnParticles()
        {
            for (int i = 0; i < 5; ++i)
            {
                ParticleLayer.AddParticle(new Vector3(NextSignedRandom() * 350 + 20, NextSignedRandom() * 150 + 50, NextSignedRandom() * 200 - 0), new Vector3(0, 0, 0));
                SpawnCount++;
            }
        }

        /// <summary>
        /// Returns a random point on a circle of radius 12 in the plane X = 24, centred on the X
        /// axis. The local named sin holds the cosine and the one named cos holds the sine. So an
        /// angle of π/2 gives (24, 12, 0) and an angle of 0 gives (24, 0, 12).
        /// </summary>
        private Vector3 RandomCirclePosition()
        {
            double angle = (float)RandomSource.NextDouble() * Math.PI * 2.0f;
            float sin = (float)Math.Cos(angle);
            float cos = (float)Math.Sin(angle);
            return new Vector3(24, cos * 12 + 0, sin * 12);
        }

        /// <summary>
        /// Sets up a model's effects and captures camera transforms from it; no mesh is drawn here.
        /// Absolute bone transforms go into BoneMatrices. When the model's Tag is XSIAnimationData,
        /// BoneMatrices is passed to its ComputeBoneTransforms and BoneTransforms takes the data's
        /// result. BoneMatrices must hold at least one matrix per bone.
        /// </summary>
        public static void DrawModel(Model model)
        {         
            XSIAnimationData animationData = model.Tag as XSIAnimationData;
            model.CopyAbsoluteBoneTransformsTo(BoneMatrices);
            if (animationData != null)
            {
                animationData.ComputeBoneTransforms(BoneMatrices);
                BoneTransforms = animationData.BoneTransforms;
                var count = BoneTransforms.Length;
            }
            // The counter numbers meshes from 1 in model order. The first three meshes set the
            // camera's TargetTransform, WorldMatrix and AnchorTransform from their parent bone,
            // but only if the mesh has at least one effect that is exactly a BasicEffect.
            int no = 0;
            foreach (ModelMesh mesh in model.Meshes)
            {
                ModelTransform.Model = BoneMatrices[mesh.ParentBone.Index];
                no++;
                foreach (Effect effect in mesh.Effects)
                {
                    // This is an exact type comparison, so subclasses of BasicEffect and custom
                    // effects keep their parameters untouched.
                    if (effect.GetType() == typeof(BasicEffect))
                    {
                        BasicEffect basicEffect = (BasicEffect)effect;
                        basicEffect.EnableDefaultLighting();
                        basicEffect.PreferPerPixelLighting = false;
                        basicEffect.View = ViewMatrix;
                        // LightViewMatrix goes in as the projection, the same pairing that
                        // ApplyLayerMatrices gives the background layers.
                        basicEffect.Projection = LightViewMatrix;
                        basicEffect.World = ModelTransform.Model;

                        if (no == 2)
                        {
                            Camera.WorldMatrix = ModelTransform.Model;
                        }
                        if (no == 3)
                        {
                            Camera.AnchorTransform = ModelTransform.Model;
                        }
                        if (no == 1)
                        {
                            Camera.TargetTransform = ModelTransform.Model;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Advances the clip selected by ReservedA on an animated model, and does nothing when the
        /// model has no clips. While playing, ReservedB is set to ReservedA, and the clip advances
        /// by the elapsed time at PlaybackSpeed. When not playing, the ReservedA clip is given a
        /// fixed time span read from StringTable at speed 1.
        /// </summary>
        private void PlayTrack(AnimatedModel track, TimeSpan elapsed)
        {
            if (track.AnimationContents != null && track.AnimationContents.Count > 0)
            {
                if (IsPlayback == true)
                {
                    if (track.AnimationContents.Count > 0)
                    {
                        PlaybackSpeed = 1.0f;
                        if (PlaybackSpeed < 1.0f)
                        {
                            track.AnimationContents[track.ReservedB].PlayBack(TimeSpan.Parse(StringTable.GetString(-1576634946)), 1.0f);
                            PlaybackSpeed += 0.1f;
                            if (PlaybackSpeed > 1.0f)
                            {
                                PlaybackSpeed = 1.0f;
                            }
                        }
                        else
                        {
                            // PlaybackSpeed has just been set to 1, so this branch runs and
                            // ReservedB follows ReservedA.
                            track.ReservedB = track.ReservedA;
                        }
                        // Example: with two clips and clip 1's time past its duration, ReservedA
                        // becomes 0, and clip 0 is the one advanced on this and later frames.
                        if (track.AnimationContents[track.ReservedA].CurrentTime > track.AnimationContents[track.ReservedA].Duration)
                        {
                            track.ReservedA = 0;
                        }
                        track.AnimationContents[track.ReservedA].PlayBack(elapsed, PlaybackSpeed);
                    }
                }
                else
                {
                    track.AnimationContents[track.ReservedA].PlayBack(TimeSpan.Parse(StringTable.GetString(-1576636911)), 1);
                }
            }
        }

        /// <summary>
        /// Works like PlayTrack, but plays the clip at index from startTime: CurrentTime is set to
        /// startTime before the clip advances by elapsed at PlaybackSpeed. If startTime is past
        /// that clip's duration, clip 0 is used with the same startTime, and ReservedA is left
        /// unchanged. index must be within AnimationContents, because it is read before any
        /// fallback. The not-playing path ignores index and startTime and uses ReservedA.
        /// </summary>
        private void PlayTrackAt(AnimatedModel track, TimeSpan elapsed, TimeSpan startTime, int index)
        {
            if (track.AnimationContents != null && track.AnimationContents.Count > 0)
            {
                if (IsPlayback == true)
                {
                    if (track.AnimationContents.Count > 0)
                    {
                        PlaybackSpeed = 1.0f;
                        if (PlaybackSpeed < 1.0f)
                        {
                            track.AnimationContents[track.ReservedB].PlayBack(TimeSpan.Parse(StringTable.GetString(-1576634946)), 1.0f);
                            PlaybackSpeed += 0.1f;
                            if (PlaybackSpeed > 1.0f)
                            {
                                PlaybackSpeed = 1.0f;
                            }
                        }
                        else
                        {
                            track.ReservedB = track.ReservedA;
                        }
                        if (startTime > track.AnimationContents[index].Duration)
                        {
                            index = 0;
                        }
                        track.AnimationContents[index].CurrentTime = startTime;
                        track.AnimationContents[index].PlayBack(elapsed, PlaybackSpeed);
                    }
                }
                else
                {
                    track.AnimationContents[track.ReservedA].PlayBack(TimeSpan.Parse(StringTable.GetString(-1576636911)), 1);
                }
            }
        }

        /// <summary>
        /// Uses the same swap-removal compaction as UpdateObjects, over the 1024-slot effect pool
        /// and EffectCount.
        /// </summary>
        public void UpdateEffects(float elapsed)
        {
            int index = 0;
            while (index < EffectCount)
            {
                if (Effects[index].Update(elapsed))
                {
                    index++;
                }
                else
                {
                    //move the effect to the end
                    GameObject expired = Effects[index];
                    Effects[index] = Effects[--EffectCount];
                    Effects[EffectCount] = expired;
                }
            }
        }

        /// <summary>
        /// Sets LifeTime to -1 on every slot of both pools, live or not, without changing the
        /// counts. Both arrays must be allocated at full size or this throws.
        /// </summary>
        public static void ExpireObjects()
        {
            for (int i = 0; i < 1024; i++)
            {
                Effects[i].LifeTime = -1.0f;
            }
            for (int i = 0; i < 12288; i++)
            {
                InstancedObjects[i].LifeTime = -1.0f;
            }
        }

        /// <summary>
        /// Allocates the 1024-slot effect array and marks it empty.
        /// </summary>
        private void InitEffectPool()
        {
            Effects = new GameObject[1024];
            EffectCount = 0;
            for (int i = 0; i < EffectCount; i++)
            {
                Effects[i].Initialize(RandomSource, Vector3.Zero, 1);
            }
        }

        /// <summary>
        /// Starts an effect of kind 1 in the next free slot. Requests beyond 1024 live effects are
        /// dropped.
        /// </summary>
        public static void SpawnEffect(Vector3 position)
        {
            if (EffectCount < 1024)
            {
                Effects[EffectCount++].Initialize(RandomSource, position, 1);
            }
        }

        /// <summary>
        /// Brings an angle in radians into the range 0 to 2π by adding or subtracting one whole
        /// turn per loop pass. For example, -1 becomes 5.2831853 and 7 becomes 0.7168147, while 0
        /// and exactly 6.2831853 are returned unchanged. NaN fails both tests and comes back as it
        /// is.
        /// </summary>
        public static float WrapAngle(float angle)
        {
            while (angle < 0.000f)
            {
                angle += 6.2831853f;
            }
            while (angle > 6.2831853f)
            {
                angle -= 6.2831853f;
            }

            return angle;
        }

        /// <summary>
        /// Draws ShipMesh as markers for the scene lights, chosen by DrawMode: 1 draws three copies
        /// at the key lights, 2 draws three copies at the fill lights, and 3 draws one copy at the
        /// back light. Any other value draws nothing. Each copy is scaled, given WorldMatrix, moved
        /// to the light's position and then offset by Camera.CameraTarget. Every effect on ShipMesh
        /// must be a BasicEffect, because the foreach casts each one.
        /// </summary>
        public void DrawBodyParts()
        {
            if (DrawMode == 1)
            {
                // pair selects the light, and the same index picks both the position in the world
                // matrix and the colour.
                for (int pair = 0; pair < 3; pair++)
                {
                    foreach (ModelMesh mesh in ShipMesh.Meshes)
                    {
                        foreach (BasicEffect effect in mesh.Effects)
                        {
                            effect.EnableDefaultLighting();
                            Matrix world2 = WorldMatrix;
                            if (pair == 0)
                            {
                                // XNA multiplies row vectors, so the scale applies first, then
                                // WorldMatrix, then the two translations. With LightDistance 60
                                // the scale is 2.
                                world2 = Matrix.CreateScale(Lighting.LightDistance / 30f) * WorldMatrix * Matrix.CreateTranslation(Lighting.KeyLights[0].pos) * Matrix.CreateTranslation(Camera.CameraTarget);
                            }
                            if (pair == 1)
                            {
                                world2 = Matrix.CreateScale(Lighting.LightDistance / 30f) * WorldMatrix * Matrix.CreateTranslation(Lighting.KeyLights[1].pos) * Matrix.CreateTranslation(Camera.CameraTarget);
                            }
                            if (pair == 2)
                            {
                                world2 = Matrix.CreateScale(Lighting.LightDistance / 30f) * WorldMatrix * Matrix.CreateTranslation(Lighting.KeyLights[2].pos) * Matrix.CreateTranslation(Camera.CameraTarget);
                            }

                            effect.Parameters[StringTable.GetString(-1576634528)].SetValue(world2);
                            effect.Parameters[StringTable.GetString(-1576634516)].SetValue(ViewMatrix);
                            effect.Parameters[StringTable.GetString(-1576634501)].SetValue(LightViewMatrix);

                            if (pair == 0)
                            {
                                // Each copy takes its light's colour as both diffuse and ambient,
                                // using only X, Y and Z.
                                effect.DiffuseColor = new Vector3(Lighting.KeyLights[0].color.X, Lighting.KeyLights[0].color.Y, Lighting.KeyLights[0].color.Z);
                            }
                            if (pair == 0)
                            {
                                effect.AmbientLightColor = new Vector3(Lighting.KeyLights[0].color.X, Lighting.KeyLights[0].color.Y, Lighting.KeyLights[0].color.Z);
                            }
                            if (pair == 1)
                            {
                                effect.DiffuseColor = new Vector3(Lighting.KeyLights[1].color.X, Lighting.KeyLights[1].color.Y, Lighting.KeyLights[1].color.Z);
                            }
                            if (pair == 1)
                            {
                                effect.AmbientLightColor = new Vector3(Lighting.KeyLights[1].color.X, Lighting.KeyLights[1].color.Y, Lighting.KeyLights[1].color.Z);
                            }
                            if (pair == 2)
                            {
                                effect.DiffuseColor = new Vector3(Lighting.KeyLights[2].color.X, Lighting.KeyLights[2].color.Y, Lighting.KeyLights[2].color.Z);
                            }
                            if (pair == 2)
                            {
                                effect.AmbientLightColor = new Vector3(Lighting.KeyLights[2].color.X, Lighting.KeyLights[2].color.Y, Lighting.KeyLights[2].color.Z);
                            }
                        }
                        mesh.Draw();
                    }
                }
            }
            // Works the same as mode 1, but each copy is placed at and coloured by a fill light.
            if (DrawMode == 2)
            {
                for (int pair = 0; pair < 3; pair++)
                {
                    foreach (ModelMesh mesh in ShipMesh.Meshes)
                    {
                        foreach (BasicEffect effect in mesh.Effects)
                        {
                            effect.EnableDefaultLighting();
                            Matrix world2 = WorldMatrix;
                            if (pair == 0)
                            {
                                world2 = Matrix.CreateScale(Lighting.LightDistance / 30f) * WorldMatrix * Matrix.CreateTranslation(Lighting.FillLights[0].pos) * Matrix.CreateTranslation(Camera.CameraTarget);
                            }
                            if (pair == 1)
                            {
                                world2 = Matrix.CreateScale(Lighting.LightDistance / 30f) * WorldMatrix * Matrix.CreateTranslation(Lighting.FillLights[1].pos) * Matrix.CreateTranslation(Camera.CameraTarget);
                            }
                            if (pair == 2)
                            {
                                world2 = Matrix.CreateScale(Lighting.LightDistance / 30f) * WorldMatrix * Matrix.CreateTranslation(Lighting.FillLights[2].pos) * Matrix.CreateTranslation(Camera.CameraTarget);
                            }
                            effect.Parameters[StringTable.GetString(-1576634528)].SetValue(world2);
                            effect.Parameters[StringTable.GetString(-1576634516)].SetValue(ViewMatrix);
                            effect.Parameters[StringTable.GetString(-1576634501)].SetValue(LightViewMatrix);
                            if (pair == 0)
                            {
                                effect.DiffuseColor = new Vector3(Lighting.FillLights[0].color.X, Lighting.FillLights[0].color.Y, Lighting.FillLights[0].color.Z);
                            }
                            if (pair == 0)
                            {
                                effect.AmbientLightColor = new Vector3(Lighting.FillLights[0].color.X, Lighting.FillLights[0].color.Y, Lighting.FillLights[0].color.Z);
                            }
                            if (pair == 1)
                            {
                                effect.DiffuseColor = new Vector3(Lighting.FillLights[1].color.X, Lighting.FillLights[1].color.Y, Lighting.FillLights[1].color.Z);
                            }
                            if (pair == 1)
                            {
                                effect.AmbientLightColor = new Vector3(Lighting.FillLights[1].color.X, Lighting.FillLights[1].color.Y, Lighting.FillLights[1].color.Z);
                            }
                            if (pair == 2)
                            {
                                effect.DiffuseColor = new Vector3(Lighting.FillLights[2].color.X, Lighting.FillLights[2].color.Y, Lighting.FillLights[2].color.Z);
                            }
                            if (pair == 2)
                            {
                                effect.AmbientLightColor = new Vector3(Lighting.FillLights[2].color.X, Lighting.FillLights[2].color.Y, Lighting.FillLights[2].color.Z);
                            }
                        }
                        mesh.Draw();
                    }
                }
            }
            if (DrawMode == 3)
            {
                foreach (ModelMesh mesh in ShipMesh.Meshes)
                {
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        effect.EnableDefaultLighting();
                        Matrix world2 = WorldMatrix;
                        // The back-light marker uses LightDistance / 10, three times the others'
                        // scale (6 for a LightDistance of 60), and is drawn with black diffuse and
                        // ambient colour.
                        world2 = Matrix.CreateScale(Lighting.LightDistance / 10f) * WorldMatrix * Matrix.CreateTranslation(Lighting.BackLight.pos) * Matrix.CreateTranslation(Camera.CameraTarget);
                        effect.Parameters[StringTable.GetString(-1576634528)].SetValue(world2);
                        effect.Parameters[StringTable.GetString(-1576634516)].SetValue(ViewMatrix);
                        effect.Parameters[StringTable.GetString(-1576634501)].SetValue(LightViewMatrix);
                        effect.DiffuseColor = new Vector3(0f, 0f, 0f);
                        effect.AmbientLightColor = new Vector3(0f, 0f, 0f);
                    }
                    mesh.Draw();
                }
            }
        }

        /// <summary>
        /// Renders the 256-entry colour table into ScreenTarget while a fade is running, the debug
        /// menu is open or fewer than 20 loops have passed. Entry i is PaletteTexture drawn at (i,
        /// 0), tinted with red from LutB, green from LutC, blue from LutD and alpha from LutA.
        /// SpriteBlendMode.None writes those values over the white clear without blending.
        /// ScreenTarget stays bound after the method returns.
        /// </summary>
        private void DrawPalette()
        {
            if (FadeTimer > 0 || IsDebugMenuOpen == true || LoopCount < 20)
            {
                GraphicsDevice.SetRenderTarget(0, ScreenTarget);
                GraphicsDevice.Clear(Color.White);
                SpriteBatcher.Begin(SpriteBlendMode.None, SpriteSortMode.Deferred, SaveStateMode.None);
                for (int i = 0; i < 256; i++)
                {
                    SpriteBatcher.Draw(PaletteTexture, new Vector2((float)i, (float)0), new Color(LutB[i], LutC[i], LutD[i], LutA[i]));
                }
                SpriteBatcher.End();
            }
        }

        /// <summary>
        /// Moves the camera from keyboard and gamepad unless the debug menu is open. The arrow keys
        /// and D-pad step pitch and yaw by ZoomSpeed, and the right stick adds a time-scaled
        /// amount. Z/X or A/Y step the distance. Pitch and distance are clamped afterwards; yaw is
        /// not.
        /// </summary>
        private void HandleInput(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalMilliseconds;
            if (IsDebugMenuOpen != true)
            {
                // Holding X, either shoulder or the L key blocks the stepped pitch change. The
                // D-pad runs opposite to the arrow keys, so D-pad Down raises pitch just as the Up
                // key does.
                if (!(GamePadInput.Buttons.X == Microsoft.Xna.Framework.Input.ButtonState.Pressed || GamePadInput.Buttons.RightShoulder == Microsoft.Xna.Framework.Input.ButtonState.Pressed || GamePadInput.Buttons.LeftShoulder == Microsoft.Xna.Framework.Input.ButtonState.Pressed || KeyboardInput.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.L)))
                {
                    if (KeyboardInput.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Up) || GamePadInput.DPad.Down == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
                    {
                        Camera.CameraPitch += Camera.ZoomSpeed;
                    }
                    if (KeyboardInput.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Down) || GamePadInput.DPad.Up == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
                    {
                        Camera.CameraPitch -= Camera.ZoomSpeed;
                    }
                }
                // Stick deflection is scaled by frame time: full tilt of 1.0 over a 16 ms frame
                // adds 4 to pitch.
                Camera.CameraPitch += (GamePadInput.ThumbSticks.Right.Y * elapsed) * (0.25f);
                // The clamp runs after both the stepped and the stick changes, keeping pitch
                // within -90 to 90 on every call.
                if (Camera.CameraPitch > 90f)
                {
                    Camera.CameraPitch = 90f;
                }
                else if (Camera.CameraPitch < -90f)
                {
                    Camera.CameraPitch = -90f;
                }
                // Yaw stepping is blocked by X, the left shoulder or L, but not by the right
                // shoulder.
                if (!(GamePadInput.Buttons.X == Microsoft.Xna.Framework.Input.ButtonState.Pressed || GamePadInput.Buttons.LeftShoulder == Microsoft.Xna.Framework.Input.ButtonState.Pressed || KeyboardInput.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.L)))
                {
                    if (KeyboardInput.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Right) || GamePadInput.DPad.Left == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
                    {
                        Camera.YawAngle += Camera.ZoomSpeed;
                    }
                    if (KeyboardInput.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Left) || GamePadInput.DPad.Right == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
                    {
                        Camera.YawAngle -= Camera.ZoomSpeed;
                    }
                }
                // Yaw gets the same stick scaling of 0.25 per millisecond, with no clamp or wrap
                // here.
                Camera.YawAngle += (GamePadInput.ThumbSticks.Right.X * elapsed) * (0.25f);
                // Distance stepping is blocked only by X or the left shoulder; the L key and the
                // right shoulder do not block it.
                if (!(GamePadInput.Buttons.X == Microsoft.Xna.Framework.Input.ButtonState.Pressed || GamePadInput.Buttons.LeftShoulder == Microsoft.Xna.Framework.Input.ButtonState.Pressed))
                {
                    if (KeyboardInput.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.Z) || GamePadInput.Buttons.A == Microsoft.Xna.Framework.Input.ButtonState.Pressed)
                    {
                        Camera.CameraDistance += Camera.ZoomSpeed;
                    }
                    // Holding B blocks the decrease from both the X key and the Y button; the
                    // increase has no such check.
                    if ((KeyboardInput.IsKeyDown(Microsoft.Xna.Framework.Input.Keys.X) || GamePadInput.Buttons.Y == Microsoft.Xna.Framework.Input.ButtonState.Pressed) && GamePadInput.Buttons.B != Microsoft.Xna.Framework.Input.ButtonState.Pressed)
                    {
                        Camera.CameraDistance -= Camera.ZoomSpeed;
                    }
                }
                // Distance is kept between 1 and 10000 on every call, so steps past either end are
                // discarded.
                if (Camera.CameraDistance > 10000.0f)
                {
                    Camera.CameraDistance = 10000.0f;
                }
                else if (Camera.CameraDistance < 1.0f)
                {
                    Camera.CameraDistance = 1.0f;
                }
            }
        }

        #endregion
    }
}
