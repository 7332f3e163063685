using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
/// <summary>
/// Allocates every object up front, so no slot is ever null: 4096 sprites, 1024 particles, 70
/// segments and 100 markers. The count fields start at zero; MarkerCount keeps the int default.
/// </summary>
public sealed class ParticlePool
{
    public int SpriteCount;
    public int ParticleCount;
    public int SegmentCount;
    public int MarkerCount;
    public Sprite[] Sprites;
    public Particle[] Particles;
    public Segment[] Segments;
    public Marker[] Markers;
    /// <summary>
    /// Live particles counted by the last Update.
    /// </summary>
    public int ActiveCount;
    /// <summary>
    /// Frames left of the flash drawn around the player (set to 15, counted down by the stage).
    /// </summary>
    public int FlashTimer;
    public ParticlePool()
    {
        this.Sprites = new Sprite[0x1000];
        int index = 0;
        while (index < 0x1000)
        {
            this.Sprites[index] = new Sprite();
            index++;
        }
        this.SpriteCount = 0;
        this.ParticleCount = 0;
        this.SegmentCount = 0;
        this.Particles = new Particle[0x400];
        index = 0;
        while (index < 0x400)
        {
            this.Particles[index] = new Particle();
            index++;
        }
        this.Segments = new Segment[70];
        index = 0;
        while (index < 70)
        {
            this.Segments[index] = new Segment();
            index++;
        }
        this.Markers = new Marker[100];
        index = 0;
        while (index < 100)
        {
            this.Markers[index] = new Marker();
            index++;
        }
    }

    /// <summary>
    /// Frees every particle, segment and marker and puts the particle cursor back to 0.
    /// </summary>
    public void Reset()
    {
        for (int i = 0; i < 0x400; i++)
        {
            this.Particles[i].Frame = 0;
        }
        for (int i = 0; i < 70; i++)
        {
            this.Segments[i].Index = 0;
        }
        for (int i = 0; i < 100; i++)
        {
            this.Markers[i].Level = 0;
        }
        this.ParticleCount = 0;
        this.ActiveCount = 0;
    }

    /// <summary>
    /// One frame: a live particle (Frame &gt; 0) moves by Acceleration, gets its screen position in
    /// ScreenPosition and counts Frame down. Segments (the laser labels) are moved and counted down by
    /// GameFlowComponent.Update, markers where they are drawn.
    /// </summary>
    public void Update()
    {
        this.ActiveCount = 0;
        for (int i = 0; i < 0x400; i++)
        {
            Particle particle = this.Particles[i];
            if (particle.Frame > 0)
            {
                particle.Position += particle.Acceleration;
                particle.ScreenPosition = _3DSTG.MainGame.Camera.ScreenViewport.Project(particle.Position, _3DSTG.MainGame.LightViewMatrix, _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.Camera.BaseView);
                particle.Frame--;
                this.ActiveCount++;
            }
        }
    }

    /// <summary>
    /// Explosion: count large particles flying out in every direction.
    /// </summary>
    public void SpawnExplosion(Vector3 position, int count)
    {
        this.Spawn(position, count, 1, 1f, false);
    }

    /// <summary>
    /// Player hit: count small particles flying out in every direction.
    /// </summary>
    public void SpawnHitBurst(Vector3 position, int count)
    {
        this.Spawn(position, count, 0, 1f, false);
    }

    /// <summary>
    /// Shockwave: count large particles spreading as a ring in the screen plane.
    /// </summary>
    public void SpawnShockwave(Vector3 position, int count)
    {
        this.Spawn(position, count, 1, 1f, true);
    }

    /// <summary>
    /// Small sparks: count small, slow particles.
    /// </summary>
    public void SpawnSmallSparks(Vector3 position, int count)
    {
        this.Spawn(position, count, 0, 0.5f, false);
    }

    /// <summary>
    /// Large sparks: count large, slow particles.
    /// </summary>
    public void SpawnLargeSparks(Vector3 position, int count)
    {
        this.Spawn(position, count, 1, 0.5f, false);
    }

    /// <summary>
    /// Fills up to count free particles (Frame 0), searching the ring from ParticleCount, with a
    /// 30-frame life at position, the given kind (Kind) and a random velocity (Acceleration) of up
    /// to speed per axis, or of exactly speed in the X/Y plane for a ring. Stops when the ring is
    /// full.
    /// </summary>
    private void Spawn(Vector3 position, int count, int kind, float speed, bool ring)
    {
        for (int n = 0; n < count; n++)
        {
            int tried = 0;
            while (this.Particles[this.ParticleCount].Frame != 0)
            {
                this.ParticleCount++;
                if (this.ParticleCount >= 0x400)
                {
                    this.ParticleCount = 0;
                }
                tried++;
                if (tried >= 0x400)
                {
                    return;
                }
            }
            Particle particle = this.Particles[this.ParticleCount];
            particle.Position = position;
            particle.Frame = 30;
            particle.Kind = kind;
            if (ring)
            {
                float angle = (float)n / (float)count * 6.2831855f;
                particle.Acceleration = new Vector3((float)System.Math.Cos(angle) * speed, (float)System.Math.Sin(angle) * speed, 0f);
            }
            else
            {
                particle.Acceleration = new Vector3(_3DSTG.MainGame.NextSignedRandom() * 2f * speed, _3DSTG.MainGame.NextSignedRandom() * 2f * speed, _3DSTG.MainGame.NextSignedRandom() * 2f * speed);
            }
        }
    }
}
