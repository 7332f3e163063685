using Xunit;

public class EnemySpawnerTests
{
    [Fact]
    public void ASpawnScheduleClaimsTheFirstFreeTimeline()
    {
        EnemySpawner spawner = new EnemySpawner();
        spawner.SpawnSchedules[0].Remaining = 2;
        spawner.SpawnSchedules[1].Formation = 7;
        spawner.SpawnSchedules[1].Frame = 9;
        // Slot 0 is busy because Remaining is nonzero. Slot 1 counts as free even with Formation
        // and Frame set, and both are reset to zero.
        spawner.ScheduleSpawn(5, 12, 3, 1, 2);
        Assert.Equal(1, spawner.ActiveEffectIndex);
        SpawnSchedule s = spawner.SpawnSchedules[1];
        Assert.Equal(new[] { 5, 12, 3, 1, 2, 0, 0, 0 }, new[] { s.Remaining, s.Interval, s.Kind, s.MovePattern, s.FirePattern, s.Frame, s.MemberIndex, s.Formation });
        Assert.Equal(2, spawner.SpawnSchedules[0].Remaining);
    }
}
