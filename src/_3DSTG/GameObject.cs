using System;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace _3DSTG
{
    /// <summary>
    /// One moving object; the type field selects the behavior: 0 falls with drag, 1 is a pickup
    /// that awards score, 2 drifts at constant speed.
    /// </summary>
    public struct GameObject
    {
        public Vector3 Position;
        public float Scale;
        public Vector3 RotateAxis;
        public float Rotation;
        public Vector3 Velocity;
        public float RotationSpeed;
        public float LifeTime;
        public Vector3 spos;
        public int type;

        /// <summary>
        /// Stream 0 layout: an 8-byte position, a 4-byte color, and a 12-byte texture coordinate,
        /// making a 24-byte vertex.
        /// </summary>
        public static VertexElement[] VertexElements = new VertexElement[]
        {
            new VertexElement(0, 0, VertexElementFormat.Vector2, VertexElementMethod.Default, VertexElementUsage.Position, 0),
            new VertexElement(0, 8, VertexElementFormat.Color, VertexElementMethod.Default, VertexElementUsage.Color, 0),
            new VertexElement(0, 12, VertexElementFormat.Vector3, VertexElementMethod.Default, VertexElementUsage.TextureCoordinate, 0)
        };

        public void Initialize(Random rnd)
        {
            // Each axis is uniform in (-20, 20] when NextFloat returns [0, 1).
            Position = new Vector3(20f + MainGame.NextFloat() * -40f, 20f + MainGame.NextFloat() * -40f, 20f + MainGame.NextFloat() * -40f);
            // One value is drawn and discarded, which keeps the same place in the random sequence
            // for every value drawn after it.
            MainGame.NextFloat();
            Velocity = new Vector3(2f + MainGame.NextFloat() * -4f, 2f + MainGame.NextFloat() * -4f, 2f + MainGame.NextFloat() * -4f);
            // Yaw and roll are full turns in radians (2π ≈ 6.2831855).
            float yaw = MainGame.NextFloat() * 6.2831855f;
            float roll = MainGame.NextFloat() * 6.2831855f;
            RotateAxis = Vector3.Transform(Vector3.UnitX, Matrix.CreateFromYawPitchRoll(yaw, 0f, roll));
            Rotation = MainGame.NextFloat() * 6.2831855f;
            RotationSpeed = MainGame.NextFloat() * 6.2831855f;
            Scale = 0.6f;
            LifeTime = 120f;
        }

        /// <summary>
        /// The rnd argument is unused; all randomness comes from MainGame's generators, so the
        /// shared sequence advances with each object.
        /// </summary>
        public void Initialize(Random rnd, Vector3 birthpos, int typ)
        {
            type = typ;
            MainGame.NextNoise();
            // Yaw and roll are limited to ±π/2.
            float yaw = (MainGame.NextNoise() - 0.5f) * 0.5f * 6.2831855f;
            float roll = (MainGame.NextNoise() - 0.5f) * 0.5f * 6.2831855f;
            if (type == 1)
            {
                // Pickups spawn within ±2.5 units of birthpos and move in -X at 20 units per
                // second.
                Position.X = birthpos.X + 5f * (MainGame.NextNoise() - 0.5f);
                Position.Y = birthpos.Y + 5f * (MainGame.NextNoise() - 0.5f);
                Position.Z = birthpos.Z + 5f * (MainGame.NextNoise() - 0.5f);
                Velocity.X = -20f;
                Velocity.Y = 0f;
                Velocity.Z = 0f;
                RotateAxis = Vector3.Transform(Vector3.UnitX, Matrix.CreateFromYawPitchRoll(yaw, 0f, roll));
                LifeTime = 200f;
                Rotation = (0.5f + MainGame.NextNoise()) * 6.2831855f;
                RotationSpeed = (0.5f + MainGame.NextNoise()) * 6.2831855f;
            }
            if (type == 0)
            {
                Position.X = birthpos.X + 2f * (MainGame.NextFloat() - 0.5f);
                Position.Y = birthpos.Y + 2f * (MainGame.NextFloat() - 0.5f);
                Position.Z = birthpos.Z + 2f * (MainGame.NextFloat() - 0.5f);
                // For example NextFloat = 0.5 gives a velocity of (-12.5, 3, 0).
                Velocity.X = -15f + 5f * MainGame.NextFloat();
                Velocity.Y = -2f + 10f * MainGame.NextFloat();
                Velocity.Z = -5f + 10f * MainGame.NextFloat();
                RotateAxis = Vector3.Transform(Vector3.UnitZ, Matrix.CreateFromYawPitchRoll(yaw, 0f, roll));
                LifeTime = 40f;
                Rotation = (1.5f + MainGame.NextFloat()) * 6.2831855f;
                RotationSpeed = (1.5f + MainGame.NextFloat()) * 6.2831855f;
            }
            if (type == 2)
            {
                Position.X = birthpos.X + MainGame.NextFloat();
                Position.Y = birthpos.Y;
                Position.Z = birthpos.Z;
                Velocity.X = -8f;
                Velocity.Y = 0f;
                Velocity.Z = 0f;
                RotateAxis = Vector3.Transform(Vector3.UnitZ, Matrix.CreateFromYawPitchRoll(yaw, 0f, roll));
                LifeTime = 100f;
                Rotation = (1.5f + MainGame.NextFloat()) * 6.2831855f;
                RotationSpeed = (1.5f + MainGame.NextFloat()) * 6.2831855f;
            }
            Scale = 1.3f;
        }

        public bool Update(float dt)
        {
            if (type == 0)
            {
                // A drag of 1% per update, then gravity of 0.5 per update, ties the motion to the
                // update rate rather than to dt.
                Velocity.X *= 0.99f;
                Velocity.Y *= 0.99f;
                Velocity.Z *= 0.99f;
            }
            if (type == 0)
            {
                Velocity.Y -= 0.5f;
            }
            if (type == 1)
            {
                if (MainGame.Player.Health > 0)
                {
                    // While the ship has health, the pickup homes toward the ship at speed
                    // 40.
                    Velocity = Vector3.Normalize(MainGame.Player.SpawnPosition - Position) * 40f;
                }
                if (MainGame.Stage.FlashCounter > 30)
                {
                    // Above 30 the factor is negative, so the velocity reverses; for example FlashCounter =
                    // 50 gives -0.7.
                    Velocity *= -(float)MainGame.Stage.FlashCounter * 0.014f;
                }
                else if (MainGame.Stage.FlashCounter > 0)
                {
                    Velocity *= (30 - MainGame.Stage.FlashCounter) * 0.033f;
                }
            }
            Position.X += Velocity.X * dt;
            Position.Y += Velocity.Y * dt;
            Position.Z += Velocity.Z * dt;
            Rotation += RotationSpeed * dt;
            if (type == 0)
            {
                // The size shrinks with remaining life; type 0 starts at 40 and scales from 4 down
                // to 0.
                Scale = LifeTime * 0.1f;
            }
            if (type == 2)
            {
                Scale = LifeTime * 0.04f;
            }
            if (type == 1)
            {
                spos = MainGame.Camera.ScreenViewport.Project(Position, MainGame.LightViewMatrix, MainGame.ViewMatrix, MainGame.Camera.BaseView);
                // The hit test is a 40-pixel square around the projected screen position.
                if (MainGame.Player.ScreenPoint.X > spos.X - 20f && MainGame.Player.ScreenPoint.X < spos.X + 20f && MainGame.Player.ScreenPoint.Y > spos.Y - 20f && MainGame.Player.ScreenPoint.Y < spos.Y + 20f)
                {
                    // Subtracting 250 puts every pickup (life at most 200) below zero, so it is
                    // removed this update.
                    LifeTime -= 250f;
                    if (MainGame.ScoreDisplayMode == 0)
                    {
                        MainGame.Stage.PeakChain += 100;
                        MainGame.Stage.SecondGauge += 5;
                        MainGame.Stage.ComboGauge++;
                    }
                    else
                    {
                        MainGame.Stage.PeakChain += 200;
                        MainGame.Stage.SecondGauge += 3;
                        MainGame.Stage.Tempo += 0.003f;
                    }
                    MainGame.Stage.MissCount++;
                    if (!MainGame.UseSavedSeed)
                    {
                        MainGame.Save.jisseki[6]++;
                    }
                    if (!MainGame.soundManager.PickupPending)
                    {
                        MainGame.soundManager.PickupPending = true;
                    }
                }
            }
            // Life drops by one per update regardless of dt; the caller removes the object once
            // this returns false.
            LifeTime--;
            return LifeTime > 0f;
        }

        /// <summary>
        /// The size comes from the managed struct layout, including spos and type, not only the
        /// four vertex fields.
        /// </summary>
        public static int SizeInBytes
        {
            get
            {
                return Marshal.SizeOf(typeof(GameObject));
            }
        }
    }
}
