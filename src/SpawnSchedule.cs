/// <summary>
/// One of EnemySpawner's 20 spawn timelines. A schedule is free while hy is 0.
/// </summary>
public sealed class SpawnSchedule
{
    /// <summary>Enemies left to spawn.</summary>
    public int hy;
    /// <summary>Kind.</summary>
    public int hz;
    /// <summary>Move pattern.</summary>
    public int ia;
    /// <summary>Fire pattern (option).</summary>
    public int ib;
    /// <summary>Frame counter.</summary>
    public int ic;
    /// <summary>Index of the member spawned last.</summary>
    public int ie;
    /// <summary>Frames between spawns.</summary>
    public int ig;
    /// <summary>Formation (0 = none).</summary>
    public int ih;
}
