using Microsoft.Xna.Framework;
using Xunit;

public class GameEffectsManagerTests
{
    [Fact]
    public void APickupBouncesOffTheEdgeOnlyWhileMovingOutward()
    {
        GameEffectsManager effects = new GameEffectsManager();
        Projectile outward = effects.Projectiles[0];
        outward.Life = 10;
        outward.Position = new Vector2(1229f, 40f);
        outward.Velocity = new Vector2(3f, -3f);
        // The position moves before the edge test. It lands at 1232,37 while heading outward on
        // both axes, so both velocity components flip and Life drops by one.
        effects.MoveProjectile(outward);
        Assert.Equal(9, outward.Life);
        Assert.Equal(new Vector2(1232f, 37f), outward.Position);
        Assert.Equal(new Vector2(-3f, 3f), outward.Velocity);

        Projectile inward = effects.Projectiles[1];
        inward.Position = new Vector2(30f, 700f);
        inward.Velocity = new Vector2(3f, -3f);
        // Near the left and bottom edges but heading away from them, so the velocity is kept.
        effects.MoveProjectile(inward);
        Assert.Equal(new Vector2(3f, -3f), inward.Velocity);
    }

    [Fact]
    public void NoPickupIsSpawnedWhileAllTwentyAreAlive()
    {
        GameEffectsManager effects = new GameEffectsManager();
        foreach (Projectile pickup in effects.Projectiles)
        {
            pickup.Life = 5;
        }
        // Every slot has Life above zero, so the new pickup is dropped instead of replacing one.
        effects.FireProjectile(Vector3.Zero, 1);
        Assert.All(effects.Projectiles, pickup => Assert.Equal(5, pickup.Life));
    }

    [Fact]
    public void ABurstTakesTheFirstFreeSlotAndIsDroppedDuringTheCooldown()
    {
        GameEffectsManager effects = new GameEffectsManager();
        effects.Bursts[0].Timer = 5;
        effects.SpawnBurst(4);
        Assert.Equal(20, effects.Bursts[1].Timer);
        Assert.Equal(4, effects.Bursts[1].Value);
        Assert.Equal(3, effects.BurstCooldown);

        // BurstCooldown is still 3, so this burst is ignored and slot 2 stays empty.
        effects.SpawnBurst(6);
        Assert.Equal(0, effects.Bursts[2].Timer);
        Assert.Equal(4, effects.Bursts[1].Value);
    }
}
