using System;
using Microsoft.Xna.Framework;

public sealed class Enemy
{
    public Vector3 Position;
    public Vector3 ScreenPosition;
    public Vector2 Offset;
    public Vector3 Destination;
    public Vector3 Origin;
    public int Level;
    public int Health;
    public int Ammo;
    public int Kills;
    public int Combo;
    public int Coins;
    public int Wave;
    public int Stage;
    public int Moves;
    public int Hits;
    public int Misses;
    public float Timer;
    public TimeSpan Elapsed;
    public int Checkpoint;
    public int[] Inventory;
    public int[,] Tiles;
    public int[,] Board;

    /// <summary>
    /// Every field starts at zero or empty. Inventory holds 40 entries, Tiles is 15 by 8 and Board
    /// is 10 by 10.
    /// </summary>
    public Enemy()
    {
        this.Position = Microsoft.Xna.Framework.Vector3.Zero;
        this.ScreenPosition = Microsoft.Xna.Framework.Vector3.Zero;
        this.Offset = Microsoft.Xna.Framework.Vector2.Zero;
        this.Destination = Microsoft.Xna.Framework.Vector3.Zero;
        this.Origin = Microsoft.Xna.Framework.Vector3.Zero;
        this.Health = 0;
        this.Ammo = 0;
        this.Kills = 0;
        this.Combo = 0;
        this.Level = 0;
        this.Moves = 0;
        this.Wave = 0;
        this.Stage = 0;
        this.Hits = 0;
        this.Coins = 0;
        this.Timer = 0f;
        this.Checkpoint = 0;
        this.Inventory = new int[40];
        this.Tiles = new int[15, 8];
        this.Board = new int[10, 10];
        this.Stage = 0;
        this.Moves = 0;
        this.Hits = 0;
        this.Misses = 0;
        int num = 0;
        do
        {
            this.Inventory[num] = 0;
            num++;
        }
        while (num <= 39);
        int num2 = 0;
        do
        {
            int num3 = 0;
            do
            {
                this.Board[num2, num3] = 0;
                num3++;
            }
            while (num3 <= 9);
            num2++;
        }
        while (num2 <= 9);
        // Parsed from a table string on every construction; TimeSpan.Parse throws FormatException
        // if that string is not a valid time span.
        this.Elapsed = System.TimeSpan.Parse(StringTable.GetString(-1576634946));
    }
}
