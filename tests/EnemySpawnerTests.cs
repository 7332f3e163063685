using Xunit;

public class EnemySpawnerTests
{
    [Fact]
    public void ASpawnScheduleClaimsTheFirstFreeTimeline()
    {
        EnemySpawner spawner = new EnemySpawner();
        spawner.SpawnSchedules[0].hy = 2;
        spawner.SpawnSchedules[1].ih = 7;
        spawner.SpawnSchedules[1].ic = 9;
        spawner.ScheduleSpawn(5, 12, 3, 1, 2);
        Assert.Equal(1, spawner.ActiveEffectIndex);
        SpawnSchedule s = spawner.SpawnSchedules[1];
        Assert.Equal(new[] { 5, 12, 3, 1, 2, 0, 0, 0 }, new[] { s.hy, s.ig, s.hz, s.ia, s.ib, s.ic, s.ie, s.ih });
        Assert.Equal(2, spawner.SpawnSchedules[0].hy);
    }
}
