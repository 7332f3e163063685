using Microsoft.Xna.Framework;

/// <summary>
/// A new record starts inactive with unit scale; IsAlive must be set before it counts as live.
/// </summary>
public sealed class Bullet
{
	public int Index = 0;
	public int Generation = 0;
	public int Age2 = 0;
	public int Frame = 0;
	public Vector3 Position2 = Vector3.Zero;
	public Vector3 Velocity2 = Vector3.Zero;
	public Vector3 Acceleration = Vector3.Zero;
	public Vector3 Target = Vector3.Zero;
	public Vector3 Origin2 = Vector3.Zero;
	public Vector3 Pivot = Vector3.Zero;
	public int Variant = 0;
	public float Scale = 1f;
	public float Rotation = 0f;
	public float Spin = 0f;
	public bool IsAlive = false;
}
