/*
 * Plain mutable record for one moving object: position, velocity, acceleration, rotation and spin,
 * age against a lifetime, a frame and an alive flag, with no logic of its own.
 */
using Microsoft.Xna.Framework;

public sealed class Bullet
{
	public int Life = 0;
	public int Age = 0;
	public int Kind = 0;
	public int Frame = 0;
	public Vector3 Position = Vector3.Zero;
	public Vector3 ScreenPosition = Vector3.Zero;
	public Vector3 Acceleration = Vector3.Zero;
	public Vector3 Target = Vector3.Zero;
	public Vector3 Origin = Vector3.Zero;
	public Vector3 Velocity = Vector3.Zero;
	public int Lifetime = 0;
	public float Scale = 1f;
	public float Rotation = 0f;
	public float Spin = 0f;
	public bool IsAlive = false;
}
