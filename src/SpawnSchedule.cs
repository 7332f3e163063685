/// <summary>
/// One of EnemySpawner's 20 spawn timelines. A schedule is free while Remaining is 0.
/// </summary>
public sealed class SpawnSchedule
{
    /// <summary>Enemies left to spawn.</summary>
    public int Remaining;
    /// <summary>Kind.</summary>
    public int Kind;
    /// <summary>Move pattern.</summary>
    public int MovePattern;
    /// <summary>Fire pattern (option).</summary>
    public int FirePattern;
    /// <summary>Frame counter.</summary>
    public int Frame;
    /// <summary>Index of the member spawned last.</summary>
    public int MemberIndex;
    /// <summary>Frames between spawns.</summary>
    public int Interval;
    /// <summary>Formation (0 = none).</summary>
    public int Formation;
}
