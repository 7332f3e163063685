using System;
using Microsoft.Xna.Framework;

/// <summary>
/// One of EnemySpawner's 200 enemy slots. A slot is free while hj is 0; EnemySpawner.ResetAll
/// sets every field.
/// </summary>
public sealed class Shooter
{
    /// <summary>World position.</summary>
    public Vector3 hd;
    /// <summary>Screen position (projection of hd).</summary>
    public Vector3 he;
    /// <summary>Velocity per frame.</summary>
    public Vector3 hf;
    /// <summary>Offset from this enemy to the player.</summary>
    public Vector3 hg;
    /// <summary>Saved velocity.</summary>
    public Vector3 hh;
    /// <summary>Burst counter of the fire pattern.</summary>
    public int hi;
    /// <summary>Slot in use (0 = free).</summary>
    public int hj;
    /// <summary>Hit points.</summary>
    public int hk;
    /// <summary>Age in frames.</summary>
    public int hl;
    /// <summary>Death countdown.</summary>
    public int hm;
    /// <summary>Kind, a row of BannedWordList.WaveCounts.</summary>
    public int hn;
    /// <summary>Move pattern.</summary>
    public int ho;
    /// <summary>Fire pattern.</summary>
    public int hp;
    public float hq;
    /// <summary>Animation time.</summary>
    public TimeSpan hr;
    /// <summary>Animation clip.</summary>
    public int hs;
    /// <summary>Has been on screen.</summary>
    public bool ht;
    /// <summary>Hit shake countdown.</summary>
    public int hu;
    /// <summary>Formation member index.</summary>
    public float hv;
    /// <summary>Screen distance to the player when destroyed.</summary>
    public float hw;
    /// <summary>Bonus for a close kill.</summary>
    public int hx;
}
