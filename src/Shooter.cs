using System;
using Microsoft.Xna.Framework;

/// <summary>
/// One of EnemySpawner's 200 enemy slots. A slot is free while InUse is 0; EnemySpawner.ResetAll
/// sets every field.
/// </summary>
public sealed class Shooter
{
    /// <summary>World position.</summary>
    public Vector3 Position;
    /// <summary>Screen position (projection of Position).</summary>
    public Vector3 ScreenPosition;
    /// <summary>Velocity per frame.</summary>
    public Vector3 Velocity;
    /// <summary>Offset from this enemy to the player.</summary>
    public Vector3 PlayerOffset;
    /// <summary>Saved velocity.</summary>
    public Vector3 BurstVelocity;
    /// <summary>Burst counter of the fire pattern.</summary>
    public int BurstIndex;
    /// <summary>Slot in use (0 = free).</summary>
    public int InUse;
    /// <summary>Hit points.</summary>
    public int HitPoints;
    /// <summary>Age in frames.</summary>
    public int Age;
    /// <summary>Death countdown.</summary>
    public int DeathTimer;
    /// <summary>Kind, a row of BannedWordList.WaveCounts.</summary>
    public int Kind;
    /// <summary>Move pattern.</summary>
    public int MovePattern;
    /// <summary>Fire pattern.</summary>
    public int FirePattern;
    public float hq;
    /// <summary>Animation time.</summary>
    public TimeSpan AnimationTime;
    /// <summary>Animation clip.</summary>
    public int ClipIndex;
    /// <summary>Has been on screen.</summary>
    public bool HasBeenOnScreen;
    /// <summary>Hit shake countdown.</summary>
    public int HitShake;
    /// <summary>Formation member index.</summary>
    public float MemberIndex;
    /// <summary>Screen distance to the player when destroyed.</summary>
    public float KillDistance;
    /// <summary>Bonus for a close kill.</summary>
    public int CloseKillBonus;
}
