/*
 * Plain bag of tunable values for a particle effect: particle limits, speed, scale and rotation
 * ranges, gravity, lifetime, start and end colors and sizes, and blend factors, each with a
 * default.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

public sealed class EffectSettings
{
	public string Name = null;
	public int MaxParticles = 100;
	public int ParticleCount;
	public float Gravity;
	public float StartScale = 1;
	public float MinSpeed;
	public float MaxSpeed;
	public float MinScale;
	public float MaxScale;
	public TimeSpan Lifetime = TimeSpan.FromSeconds(1);
	public Vector3 Offset = Vector3.Zero;
	public float Intensity = 1f;
	public Color StartColor = Color.White;
	public Color EndColor = Color.White;
	public float MinRotation;
	public float MaxRotation;
	public float InitialWidth = 100;
	public float InitialHeight = 100;
	public float FinalWidth = 100;
	public float FinalHeight = 100;
	/// <summary>
	/// These two defaults give standard alpha blending.
	/// </summary>
	public Blend SourceBlend = Blend.SourceAlpha;
	public Blend DestinationBlend = Blend.InverseSourceAlpha;
}
