/*
 * Holds one enemy's state as public fields, with no behaviour beyond a constructor that zeroes
 * every scalar and vector, allocates the three arrays and sets AnimationTime by parsing a
 * StringTable entry. Other code reads and writes the fields directly, so nothing here enforces
 * ranges or links between them.
 */
using System;
using Microsoft.Xna.Framework;

public sealed class Enemy
{
    public Vector3 Position;
    public Vector3 ScreenPosition;
    public Vector2 Velocity;
    public Vector3 AimDirection;
    public Vector3 Origin;
    public int Level;
    public int InUse;
    public int HitPoints;
    public int Age;
    public int DeathTimer;
    public int Kind;
    public int Wave;
    public int FirePattern;
    public int PatternTimer;
    public int PatternRow;
    public int HitShake;
    public float Timer;
    public TimeSpan AnimationTime;
    public int ClipIndex;
    public int[] PartHitPoints;
    public int[,] Tiles;
    public int[,] PatternTable;

    /// <summary>
    /// Every field starts at zero or empty. PartHitPoints holds 40 entries, Tiles is 15 by 8 and PatternTable
    /// is 10 by 10.
    /// </summary>
    public Enemy()
    {
        this.Position = Microsoft.Xna.Framework.Vector3.Zero;
        this.ScreenPosition = Microsoft.Xna.Framework.Vector3.Zero;
        this.Velocity = Microsoft.Xna.Framework.Vector2.Zero;
        this.AimDirection = Microsoft.Xna.Framework.Vector3.Zero;
        this.Origin = Microsoft.Xna.Framework.Vector3.Zero;
        this.InUse = 0;
        this.HitPoints = 0;
        this.Age = 0;
        this.DeathTimer = 0;
        this.Level = 0;
        this.PatternTimer = 0;
        this.Wave = 0;
        this.FirePattern = 0;
        this.PatternRow = 0;
        this.Kind = 0;
        this.Timer = 0f;
        this.ClipIndex = 0;
        this.PartHitPoints = new int[40];
        this.Tiles = new int[15, 8];
        this.PatternTable = new int[10, 10];
        this.FirePattern = 0;
        this.PatternTimer = 0;
        this.PatternRow = 0;
        this.HitShake = 0;
        // Covers indices 0 through 39, exactly the 40 entries allocated above; a smaller
        // PartHitPoints array would throw IndexOutOfRangeException here.
        int num = 0;
        do
        {
            this.PartHitPoints[num] = 0;
            num++;
        }
        while (num <= 39);
        // Clears PatternTable over both 0..9 ranges; Tiles gets no loop and starts at zero only
        // because new C# arrays are zero-filled.
        int num2 = 0;
        do
        {
            int num3 = 0;
            do
            {
                this.PatternTable[num2, num3] = 0;
                num3++;
            }
            while (num3 <= 9);
            num2++;
        }
        while (num2 <= 9);
        // TimeSpan.Parse throws FormatException if the table string is not in a TimeSpan format,
        // so construction fails with it.
        this.AnimationTime = System.TimeSpan.Parse(StringTable.GetString(-1576634946));
    }
}
