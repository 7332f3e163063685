using Microsoft.Xna.Framework;
using Xunit;

public class ParticlePoolTests
{
    [Fact]
    public void ShockwaveFillsFreeSlotsWithARingOfExactSpeedInTheScreenPlane()
    {
        ParticlePool pool = new ParticlePool();
        Vector3 at = new Vector3(1f, 2f, 3f);
        pool.SpawnShockwave(at, 4);
        for (int i = 0; i < 4; i++)
        {
            Particle p = pool.Particles[i];
            Assert.Equal(at, p.Position);
            Assert.Equal(30, p.Frame);
            Assert.Equal(1, p.Kind);
            // Each velocity lies in the XY plane with length 1. With four particles the angle
            // steps a quarter turn: index 1 points along +Y and index 2 along -X.
            Assert.Equal(1f, Vector3.Distance(Vector3.Zero, p.Acceleration), 4);
            Assert.Equal(0f, p.Acceleration.Z);
        }
        Assert.Equal(1f, pool.Particles[1].Acceleration.Y, 4);
        Assert.Equal(-1f, pool.Particles[2].Acceleration.X, 4);
        Assert.Equal(0, pool.Particles[4].Frame);
    }

    [Fact]
    public void TheCursorSkipsLiveSlotsAndWrapsAtTheEndOfTheRing()
    {
        ParticlePool pool = new ParticlePool();
        // The cursor is on the last of 1024 slots. Slots 1023 and 0 are alive, so the spawn wraps
        // past them and lands in slot 1.
        pool.ParticleCount = 1023;
        pool.Particles[1023].Frame = 5;
        pool.Particles[0].Frame = 5;
        pool.SpawnShockwave(Vector3.Zero, 1);
        Assert.Equal(1, pool.ParticleCount);
        Assert.Equal(30, pool.Particles[1].Frame);
        Assert.Equal(5, pool.Particles[1023].Frame);
    }

    [Fact]
    public void AFullRingDropsNewParticlesUntilResetFreesThem()
    {
        ParticlePool pool = new ParticlePool();
        pool.SpawnShockwave(Vector3.Zero, 1024);
        Vector3 late = new Vector3(9f, 9f, 9f);
        // All 1024 slots are still alive, so this spawn is dropped rather than overwriting one.
        pool.SpawnShockwave(late, 1);
        Assert.DoesNotContain(pool.Particles, p => p.Position.Equals(late));

        pool.Reset();
        Assert.Equal(0, pool.ParticleCount);
        pool.SpawnShockwave(late, 1);
        Assert.Equal(late, pool.Particles[0].Position);
        Assert.Equal(0, pool.Particles[1].Frame);
    }
}
