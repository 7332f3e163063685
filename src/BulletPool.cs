using System;
using Microsoft.Xna.Framework;

/// <summary>
/// Fixed pool of bullets with per-kind hit radii. Slot i is live while Bullets[i].Life &gt; 0, and
/// MainGame.StartFrame counts live slots, so every spawn and every kill must adjust it exactly
/// once.
/// </summary>
public sealed class BulletPool
{
	public DisplayMode ActiveScene;
	/// <summary>
	/// The 2048 slots are created once in the constructor and then reused. Spawn and Reset
	/// overwrite fields of the existing entries and never replace them.
	/// </summary>
	public Bullet[] Bullets;
	/// <summary>
	/// Scratch aim vector for the firing patterns. Every pattern assigns it before reading it, so
	/// its value between calls means nothing.
	/// </summary>
	public Vector3 Direction;
	/// <summary>
	/// Scratch axis that fan patterns rotate Direction about. Most derive it from world +Z turned
	/// by Camera.YawPitchRotation. Case 35 of SpawnEnemyPattern uses it as the bullet direction
	/// itself.
	/// </summary>
	public Vector3 ForwardAxis;
	/// <summary>
	/// Scratch quaternion built from ForwardAxis and a per-bullet angle for each fan shot, then
	/// applied to Direction.
	/// </summary>
	public Quaternion Rotation;
	/// <summary>
	/// Half-width in screen units of the square around a non-reflected bullet inside which
	/// Player.ScreenPoint counts as hit.
	/// </summary>
	public int[] HitRadii;
	/// <summary>
	/// Scratch pitch matrix that UpdateBullet rebuilds for the orbiting kinds 1, 2, 11 and 13
	/// before transforming their position.
	/// </summary>
	public Matrix Transform;
	/// <summary>
	/// Allocates every Bullet object up front, so UpdateBullets and Spawn can read any slot's Life
	/// from the start.
	/// </summary>
	public BulletPool()
	{
		// The size 2048 is repeated as a literal in every loop here and in Spawn's wrap test, so
		// changing it means changing each of them.
		Bullets = new Bullet[2048];
		for (int i = 0; i < 2048; i++)
		{
			Bullets[i] = new Bullet();
		}
		// HitRadii is indexed by bullet kind (Kind) in the player hit test, so every kind spawned
		// must stay below 20.
		HitRadii = new int[20];
		// After this loop every entry is 20 except entry 10, which ends up 30. Kind 10 bullets
		// therefore use a wider player hit square.
		for (int i = 0; i < 20; i++)
		{
			HitRadii[i] = 20;
			HitRadii[10] = 30;
		}
	}
	/// <summary>
	/// Clears every slot's state (Scale back to 1, reflect flag off, Life to 0) without touching
	/// StartFrame, so callers must reset that counter themselves.
	/// </summary>
	public void Reset()
	{
		Direction = Vector3.Zero;
		ForwardAxis = Vector3.Zero;
		Rotation = Quaternion.Identity;
		Transform = Matrix.Identity;
		for (int i = 0; i < 2048; i++)
		{
			// Life 0 marks every slot free, so Spawn's search can claim any of them afterwards.
			Bullets[i].Life = 0;
			Bullets[i].Age = 0;
			Bullets[i].Kind = 0;
			Bullets[i].Frame = 0;
			Bullets[i].Position = Vector3.Zero;
			Bullets[i].ScreenPosition = Vector3.Zero;
			Bullets[i].Acceleration = Vector3.Zero;
			Bullets[i].Target = Vector3.Zero;
			Bullets[i].Origin = Vector3.Zero;
			Bullets[i].Velocity = Vector3.Zero;
			Bullets[i].Lifetime = 0;
			// Scale 1 makes UpdateBullet's per-frame velocity multiply a no-op until something
			// changes it.
			Bullets[i].Scale = 1f;
			Bullets[i].Rotation = 0f;
			Bullets[i].Spin = 0f;
			Bullets[i].IsAlive = false;
		}
	}
	/// <summary>
	/// Only slots with Life &gt; 0 are stepped. A slot killed during this pass is skipped for the
	/// rest of the frame.
	/// </summary>
	public void UpdateBullets()
	{
		// Slots are stepped in index order. Side effects on shared state, such as an enemy's
		// HitPoints or Stage.Tempo, therefore land in that order within one call.
		for (int i = 0; i < 2048; i++)
		{
			if (Bullets[i].Life > 0)
			{
				UpdateBullet(Bullets[i]);
			}
		}
	}
	/// <summary>
	/// Moves one bullet by a frame and resolves what it touches. The steps are: age, straight
	/// motion, kind-specific orbit or turn, screen projection, reflection, then one hit or clear
	/// branch, then bounds and lifetime removal. A bullet killed in a branch keeps running the
	/// later steps, but the Life &gt; 0 guards stop a second kill.
	/// </summary>
	public void UpdateBullet(Bullet bullet)
	{
		// The age counter Age advances every frame normally, but only on even LoopCount frames
		// while SlowTimer > 0. Movement below is also halved then, unless the bullet is reflected.
		if (_3DSTG.MainGame.Stage.SlowTimer == 0)
		{
			bullet.Age++;
		}
		else if (_3DSTG.MainGame.LoopCount % 2 == 0)
		{
			// For example, with SlowTimer running, a bullet with Lifetime 320 needs about 640
			// frames to expire. Orbit angles tied to Age turn at half rate too.
			bullet.Age++;
		}
		// Scale scales velocity every frame. Spawn sets it to 1, so speed stays constant unless Scale is
		// changed after spawning.
		bullet.Velocity.X = bullet.Velocity.X * bullet.Scale;
		bullet.Velocity.Y = bullet.Velocity.Y * bullet.Scale;
		bullet.Velocity.Z = bullet.Velocity.Z * bullet.Scale;
		if (_3DSTG.MainGame.Stage.SlowTimer > 0 && !bullet.IsAlive)
		{
			// For example, Velocity.X = -0.2 moves X by -0.1 per frame while SlowTimer > 0, and by
			// -0.2 once the bullet is reflected.
			bullet.Position.X = bullet.Position.X + bullet.Velocity.X * 0.5f;
		}
		else
		{
			bullet.Position.X = bullet.Position.X + bullet.Velocity.X;
		}
		// Kind 2 does no straight-line Y/Z movement. It rotates its position each frame by Velocity.Y *
		// 10 degrees instead (5 degrees while SlowTimer > 0).
		if (bullet.Kind != 2)
		{
			if (_3DSTG.MainGame.Stage.SlowTimer > 0 && !bullet.IsAlive)
			{
				bullet.Position.Y = bullet.Position.Y + bullet.Velocity.Y * 0.5f;
				bullet.Position.Z = bullet.Position.Z + bullet.Velocity.Z * 0.5f;
			}
			else
			{
				bullet.Position.Y = bullet.Position.Y + bullet.Velocity.Y;
				bullet.Position.Z = bullet.Position.Z + bullet.Velocity.Z;
			}
		}
		// Kinds 1 and 2 rebuild their Y/Z position every frame on a circle of radius 1, kind 2 on the
		// opposite side, pitched by Age * 15 degrees. For example, Age = 6 gives 90 degrees. Only X
		// carries over between frames.
		if (bullet.Kind == 1 || bullet.Kind == 2)
		{
			if (_3DSTG.MainGame.Stage.SlowTimer > 0 && !bullet.IsAlive)
			{
				// Kinds 1 and 2 get Velocity.X forced to -0.15 every frame, whatever the spawner
				// set. The X step above has already used the previous value, so the first frame
				// moves by the spawn velocity.
				bullet.Velocity.X = -0.15f;
			}
			else
			{
				bullet.Velocity.X = -0.15f;
			}
			// Y and Z are replaced here, which discards the straight-line Y/Z step that kind 1
			// took above.
			bullet.Position.Y = 1f;
			if (bullet.Kind == 2)
			{
				bullet.Position.Y = -1f;
			}
			bullet.Position.Z = 0f;
			if (_3DSTG.MainGame.Stage.SlowTimer > 0 && !bullet.IsAlive)
			{
				Transform = Matrix.CreateFromYawPitchRoll(0f, MathHelper.ToRadians(bullet.Age * 15), 0f);
			}
			else
			{
				Transform = Matrix.CreateFromYawPitchRoll(0f, MathHelper.ToRadians(bullet.Age * 15), 0f);
			}
			// A pitch-only matrix rotates about the X axis, so X is kept and only Y and Z move
			// around the circle.
			bullet.Position = Vector3.Transform(bullet.Position, Transform);
		}
		if (bullet.Kind == 2)
		{
			if (_3DSTG.MainGame.Stage.SlowTimer > 0 && !bullet.IsAlive)
			{
				// Position was just rebuilt from Age, so this extra turn does not build up over
				// frames. The total angle is Age * 15 + Velocity.Y * 10 degrees; for example, Age
				// 2 and Velocity.Y 0.5 give 35 degrees.
				bullet.Position = Vector3.Transform(bullet.Position, Matrix.CreateFromYawPitchRoll(0f, MathHelper.ToRadians(bullet.Velocity.Y * 5f), 0f));
			}
			else
			{
				bullet.Position = Vector3.Transform(bullet.Position, Matrix.CreateFromYawPitchRoll(0f, MathHelper.ToRadians(bullet.Velocity.Y * 10f), 0f));
			}
		}
		// Kind 11 sits on a ring of radius 9 at angle Rotation - Age * 3.6 degrees, so 100 age steps make
		// one full turn. Rotation holds the start angle set at spawn.
		if (bullet.Kind == 11)
		{
			// The straight-line Y/Z step from above is overwritten, so only X advances along
			// Velocity.X. Pattern 25 spawns these with zero Y/Z velocity.
			bullet.Position.Y = 9f;
			bullet.Position.Z = 0f;
			if (_3DSTG.MainGame.Stage.SlowTimer > 0 && !bullet.IsAlive)
			{
				// For example, Rotation 24 and Age 10 give 24 - 36 = -12 degrees.
				Transform = Matrix.CreateFromYawPitchRoll(0f, MathHelper.ToRadians(bullet.Rotation - (float)bullet.Age * 3.6f), 0f);
			}
			else
			{
				Transform = Matrix.CreateFromYawPitchRoll(0f, MathHelper.ToRadians(bullet.Rotation - (float)bullet.Age * 3.6f), 0f);
			}
			bullet.Position = Vector3.Transform(bullet.Position, Transform);
		}
		// Kind 12 turns its velocity by -6 degrees per frame (-3 while SlowTimer > 0), so it curls
		// instead of moving straight.
		if (bullet.Kind == 12)
		{
			if (_3DSTG.MainGame.Stage.SlowTimer > 0 && !bullet.IsAlive)
			{
				// The velocity is turned rather than the position, so the curl builds up: after 15
				// frames at -6 degrees the heading has turned 90 degrees. A pitch leaves
				// Velocity.X unchanged and turns only the Y/Z part.
				bullet.Velocity = Vector3.Transform(bullet.Velocity, Matrix.CreateFromYawPitchRoll(0f, MathHelper.ToRadians(-3f), 0f));
			}
			else
			{
				bullet.Velocity = Vector3.Transform(bullet.Velocity, Matrix.CreateFromYawPitchRoll(0f, MathHelper.ToRadians(-6f), 0f));
			}
		}
		// Kind 13 uses radius 9 * Rotation, where Rotation = +1 or -1 picks the side. Its angle is (Lives -
		// Spin) * (3.8 + DisplayMultiplier * 0.2) degrees, so it depends on game state rather than on the bullet's
		// age.
		if (bullet.Kind == 13)
		{
			// As with kinds 1, 2 and 11, Y and Z are rebuilt every frame, so only X carries over.
			bullet.Position.Y = 9f * bullet.Rotation;
			bullet.Position.Z = 0f;
			if (_3DSTG.MainGame.Stage.SlowTimer > 0 && !bullet.IsAlive)
			{
				// For example, Lives 10, Spin 3 and DisplayMultiplier 1 give (10 - 3) * 4.0 = 28
				// degrees.
				Transform = Matrix.CreateFromYawPitchRoll(0f, MathHelper.ToRadians((_3DSTG.MainGame.Lives - bullet.Spin) * (3.8f + (float)_3DSTG.MainGame.Stage.DisplayMultiplier * 0.2f)), 0f);
			}
			else
			{
				Transform = Matrix.CreateFromYawPitchRoll(0f, MathHelper.ToRadians((_3DSTG.MainGame.Lives - bullet.Spin) * (3.8f + (float)_3DSTG.MainGame.Stage.DisplayMultiplier * 0.2f)), 0f);
			}
			bullet.Position = Vector3.Transform(bullet.Position, Transform);
		}
		// Kind 5 rotates both position and velocity 3 degrees per frame regardless of SlowTimer.
		if (bullet.Kind == 5)
		{
			// Position and velocity turn by the same 3 degrees about X, so the velocity keeps its
			// angle relative to the position and the bullet sweeps around the X axis.
			bullet.Position = Vector3.Transform(bullet.Position, Matrix.CreateFromYawPitchRoll(0f, MathHelper.ToRadians(3f), 0f));
			bullet.Velocity = Vector3.Transform(bullet.Velocity, Matrix.CreateFromYawPitchRoll(0f, MathHelper.ToRadians(3f), 0f));
		}
		// ScreenPosition is the screen-space position. All hit, clear and bounds tests below use it, not the
		// world position Position.
		bullet.ScreenPosition = _3DSTG.MainGame.Camera.ScreenViewport.Project(bullet.Position, _3DSTG.MainGame.LightViewMatrix, _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.Camera.BaseView);
		// Reflection: with WarningTimer > 0 and Health > 0, a bullet within 85 screen units of ScreenPoint reverses to
		// speed 0.7. It is flagged IsAlive, so from then on it moves at full rate, skips the player
		// test and hits enemies instead.
		if (_3DSTG.MainGame.Stage.WarningTimer > 0 && !bullet.IsAlive && _3DSTG.MainGame.Player.Health > 0 && Vector3.Distance(bullet.ScreenPosition, _3DSTG.MainGame.Player.ScreenPoint) < 85f)
		{
			// The cue timer is set only when it is 0, so several reflections in one frame, or in a
			// row, do not keep pushing it back to 2.
			if (_3DSTG.MainGame.soundManager.ReflectCueTimer == 0)
			{
				_3DSTG.MainGame.soundManager.ReflectCueTimer = 2;
			}
			_3DSTG.MainGame.vibrationLeft = 0.7f;
			// Normalising first makes the new speed exactly 0.7 whatever the old speed was. For
			// example, Velocity (-0.2, 0, 0) becomes (0.7, 0, 0).
			bullet.Velocity = Vector3.Normalize(bullet.Velocity);
			bullet.Velocity *= -0.7f;
			bullet.IsAlive = true;
			// Frame holds Spawn's damageType. Once reflected, type 1 becomes 4 and anything else
			// becomes 2, so no reflected bullet keeps type 1.
			if (bullet.Frame == 1)
			{
				bullet.Frame = 4;
			}
			else
			{
				bullet.Frame = 2;
			}
			// Reflection also resets Life to 180.
			bullet.Life = 180;
			for (int i = 0; i < 1; i++)
			{
				// Ring search over ParticleEffects.Particles's 1024 slots for one with Frame == 0. If all 1024 are busy,
				// this loop never ends. The same search recurs below.
				_3DSTG.MainGame.ParticleEffects.ParticleCount++;
				// ParticleCount is a cursor shared by every particle spawn in this method. It
				// steps one past the last slot used and wraps at 1024 before the busy-slot search
				// starts.
				if (_3DSTG.MainGame.ParticleEffects.ParticleCount >= 1024)
				{
					_3DSTG.MainGame.ParticleEffects.ParticleCount = 0;
				}
				while (_3DSTG.MainGame.ParticleEffects.Particles[_3DSTG.MainGame.ParticleEffects.ParticleCount].Frame != 0)
				{
					_3DSTG.MainGame.ParticleEffects.ParticleCount++;
					if (_3DSTG.MainGame.ParticleEffects.ParticleCount >= 1024)
					{
						_3DSTG.MainGame.ParticleEffects.ParticleCount = 0;
					}
				}
				// The particle starts at the bullet's world position. Frame 25 marks it busy for
				// later searches, and Acceleration.X is 0.3 plus a random term scaled by 0.2.
				_3DSTG.MainGame.ParticleEffects.Particles[_3DSTG.MainGame.ParticleEffects.ParticleCount].Position = bullet.Position;
				_3DSTG.MainGame.ParticleEffects.Particles[_3DSTG.MainGame.ParticleEffects.ParticleCount].Frame = 25;
				_3DSTG.MainGame.ParticleEffects.Particles[_3DSTG.MainGame.ParticleEffects.ParticleCount].Acceleration.X = 0.3f + _3DSTG.MainGame.NextSignedRandom() * 0.2f;
				_3DSTG.MainGame.ParticleEffects.Particles[_3DSTG.MainGame.ParticleEffects.ParticleCount].Acceleration.Y = _3DSTG.MainGame.NextSignedRandom() * 0.2f;
				_3DSTG.MainGame.ParticleEffects.Particles[_3DSTG.MainGame.ParticleEffects.ParticleCount].Acceleration.Z = _3DSTG.MainGame.NextSignedRandom() * 0.2f;
				_3DSTG.MainGame.ParticleEffects.Particles[_3DSTG.MainGame.ParticleEffects.ParticleCount].Kind = 1;
			}
		}
		// Reflected bullets test up to 200 enemies and 3 bosses. The Life <= 0 guard in each loop
		// makes one bullet hit at most one target.
		if (bullet.IsAlive)
		{
			// Only reflected bullets reach these loops, and they never take the player test below.
			for (int j = 0; j < 200; j++)
			{
				if (!_3DSTG.MainGame.Spawner.Targets[j].HasBeenOnScreen || _3DSTG.MainGame.Spawner.Targets[j].HitPoints <= 0 || bullet.Life <= 0)
				{
					continue;
				}
				// he keeps the enemy's screen position for the box test and for DestroyTarget.
				Vector3 he = _3DSTG.MainGame.Spawner.Targets[j].ScreenPosition;
				// The enemy hit area is an axis-aligned square centred on the enemy, with
				// half-width WaveCounts[Kind, 2].
				if (he.X + (float)_3DSTG.MainGame.BannedWords.WaveCounts[_3DSTG.MainGame.Spawner.Targets[j].Kind, 2] > bullet.ScreenPosition.X && he.X - (float)_3DSTG.MainGame.BannedWords.WaveCounts[_3DSTG.MainGame.Spawner.Targets[j].Kind, 2] < bullet.ScreenPosition.X && he.Y + (float)_3DSTG.MainGame.BannedWords.WaveCounts[_3DSTG.MainGame.Spawner.Targets[j].Kind, 2] > bullet.ScreenPosition.Y && he.Y - (float)_3DSTG.MainGame.BannedWords.WaveCounts[_3DSTG.MainGame.Spawner.Targets[j].Kind, 2] < bullet.ScreenPosition.Y)
				{
					// A hit costs 5 HitPoints, or 10 for a kind 10 bullet.
					_3DSTG.MainGame.Spawner.Targets[j].HitPoints -= 5;
					if (bullet.Kind == 10)
					{
						_3DSTG.MainGame.Spawner.Targets[j].HitPoints -= 5;
					}
					for (int k = 0; k < 1; k++)
					{
						_3DSTG.MainGame.ParticleEffects.ParticleCount++;
						if (_3DSTG.MainGame.ParticleEffects.ParticleCount >= 1024)
						{
							_3DSTG.MainGame.ParticleEffects.ParticleCount = 0;
						}
						while (_3DSTG.MainGame.ParticleEffects.Particles[_3DSTG.MainGame.ParticleEffects.ParticleCount].Frame != 0)
						{
							_3DSTG.MainGame.ParticleEffects.ParticleCount++;
							if (_3DSTG.MainGame.ParticleEffects.ParticleCount >= 1024)
							{
								_3DSTG.MainGame.ParticleEffects.ParticleCount = 0;
							}
						}
						// Same ring search as above. This hit particle starts 4 units further
						// along +X than the bullet, lasts Frame 30, and gets an Acceleration.X of
						// -1 plus a random term.
						_3DSTG.MainGame.ParticleEffects.Particles[_3DSTG.MainGame.ParticleEffects.ParticleCount].Position = bullet.Position;
						_3DSTG.MainGame.ParticleEffects.Particles[_3DSTG.MainGame.ParticleEffects.ParticleCount].Position.X = _3DSTG.MainGame.ParticleEffects.Particles[_3DSTG.MainGame.ParticleEffects.ParticleCount].Position.X + 4f;
						_3DSTG.MainGame.ParticleEffects.Particles[_3DSTG.MainGame.ParticleEffects.ParticleCount].Frame = 30;
						_3DSTG.MainGame.ParticleEffects.Particles[_3DSTG.MainGame.ParticleEffects.ParticleCount].Acceleration.X = -1f + _3DSTG.MainGame.NextSignedRandom() * 0.5f;
						_3DSTG.MainGame.ParticleEffects.Particles[_3DSTG.MainGame.ParticleEffects.ParticleCount].Acceleration.Y = _3DSTG.MainGame.NextSignedRandom() * 0.5f;
						_3DSTG.MainGame.ParticleEffects.Particles[_3DSTG.MainGame.ParticleEffects.ParticleCount].Acceleration.Z = _3DSTG.MainGame.NextSignedRandom() * 0.5f;
						_3DSTG.MainGame.ParticleEffects.Particles[_3DSTG.MainGame.ParticleEffects.ParticleCount].Kind = 0;
					}
					// HitShake 4 and a 0.1 nudge along +X apply on every hit, fatal or not.
					_3DSTG.MainGame.Spawner.Targets[j].HitShake = 4;
					_3DSTG.MainGame.Spawner.Targets[j].Position.X = _3DSTG.MainGame.Spawner.Targets[j].Position.X + 0.1f;
					if (_3DSTG.MainGame.Spawner.Targets[j].HitPoints <= 0)
					{
						// DestroyTarget runs before the score and Tempo updates below, which still
						// read Targets[j].Kind and Position.
						_3DSTG.MainGame.Spawner.DestroyTarget(_3DSTG.MainGame.Spawner.Targets[j], he);
						if (_3DSTG.MainGame.Save.showlasermultiplier && _3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Endless)
						{
							// Linear search for a free Segments slot (Index == 0), with no upper bound. A
							// free slot must exist.
							int num = 0;
							while (_3DSTG.MainGame.ParticleEffects.Segments[num].Index != 0)
							{
								num++;
							}
							// Index 60 makes the slot count as busy for the search above. Count
							// takes Tempo truncated to int, and the start point sits 5 units back
							// in X from the enemy with a random scatter that widens with that
							// truncated Tempo.
							_3DSTG.MainGame.ParticleEffects.Segments[num].Index = 60;
							_3DSTG.MainGame.ParticleEffects.Segments[num].Count = (int)_3DSTG.MainGame.Stage.Tempo;
							_3DSTG.MainGame.ParticleEffects.Segments[num].Start.X = -5f + _3DSTG.MainGame.Spawner.Targets[j].Position.X + (_3DSTG.MainGame.NextNoise() - 0.5f) * (int)_3DSTG.MainGame.Stage.Tempo * 0.3f;
							_3DSTG.MainGame.ParticleEffects.Segments[num].Start.Y = _3DSTG.MainGame.Spawner.Targets[j].Position.Y + (_3DSTG.MainGame.NextNoise() - 0.5f) * (int)_3DSTG.MainGame.Stage.Tempo * 0.7f;
							_3DSTG.MainGame.ParticleEffects.Segments[num].Start.Z = _3DSTG.MainGame.Spawner.Targets[j].Position.Z + (_3DSTG.MainGame.NextNoise() - 0.5f) * (int)_3DSTG.MainGame.Stage.Tempo * 0.7f;
						}
						if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Endless)
						{
							_3DSTG.MainGame.Stage.HitTarget++;
						}
						// Kill score is 200 * Tempo * WaveCounts[Kind, 1], truncated. For example, Tempo 1.5 and
						// a table value of 3 give 900. The multiplier Tempo is read before it is
						// raised below, so this kill uses the old value.
						_3DSTG.MainGame.Stage.PeakChain += (int)(200f * _3DSTG.MainGame.Stage.Tempo * (float)_3DSTG.MainGame.BannedWords.WaveCounts[_3DSTG.MainGame.Spawner.Targets[j].Kind, 1]);
						if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Endless && _3DSTG.MainGame.Spawner.Targets[j].Kind == 7)
						{
							// In Endless mode, a kind 7 enemy fires one projectile from its screen
							// position when it dies.
							_3DSTG.MainGame.GameEffects.FireProjectile(_3DSTG.MainGame.Spawner.Targets[j].ScreenPosition, _3DSTG.MainGame.PickRandomBucket());
						}
						if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Endless)
						{
							// The multiplier rises 0.5 for enemy types 0 to 3 and 2 for the rest,
							// and only in Endless mode.
							if (_3DSTG.MainGame.Spawner.Targets[j].Kind <= 3)
							{
								_3DSTG.MainGame.Stage.Tempo += 0.5f;
							}
							else
							{
								_3DSTG.MainGame.Stage.Tempo += 2f;
							}
						}
						_3DSTG.MainGame.Stage.PendingCount++;
						// Every 31st kill calls RegisterScore(5) and restarts the count.
						if (_3DSTG.MainGame.Stage.PendingCount > 30)
						{
							_3DSTG.MainGame.GameEffects.RegisterScore(5);
							_3DSTG.MainGame.Stage.PendingCount = 0;
						}
					}
					// The bullet is spent on any hit, fatal or not. This is the decrement that
					// matches Spawn's increment for this slot.
					bullet.Life = 0;
					_3DSTG.MainGame.StartFrame--;
					// Sparks depend on the bullet's kind: kind 0 gives 10 small sparks and kind 10
					// gives 20 large ones, both at the enemy's position. Other kinds give none.
					if (bullet.Kind == 0)
					{
						_3DSTG.MainGame.ParticleEffects.SpawnSmallSparks(_3DSTG.MainGame.Spawner.Targets[j].Position, 10);
					}
					if (bullet.Kind == 10)
					{
						_3DSTG.MainGame.ParticleEffects.SpawnLargeSparks(_3DSTG.MainGame.Spawner.Targets[j].Position, 20);
					}
				}
			}
			for (int l = 0; l < 3; l++)
			{
				// Bosses can only be hit while Bosses.knockbackTimer is 0. The test is a circle of radius WaveStats[Kind,
				// 2], unlike the square used for enemies.
				if (_3DSTG.MainGame.Bosses.enemies[l].HitPoints <= 0 || bullet.Life <= 0 || _3DSTG.MainGame.Bosses.knockbackTimer != 0)
				{
					continue;
				}
				// dt keeps the boss's screen position for the camera values set on a kill.
				Vector3 dt = _3DSTG.MainGame.Bosses.enemies[l].ScreenPosition;
				if (Vector3.Distance(_3DSTG.MainGame.Bosses.enemies[l].ScreenPosition, bullet.ScreenPosition) < (float)_3DSTG.MainGame.BannedWords.WaveStats[_3DSTG.MainGame.Bosses.enemies[l].Kind, 2])
				{
					_3DSTG.MainGame.Bosses.enemies[l].HitPoints -= 5;
					if (bullet.Kind == 10)
					{
						_3DSTG.MainGame.Bosses.enemies[l].HitPoints -= 5;
					}
					for (int m = 0; m < 1; m++)
					{
						_3DSTG.MainGame.ParticleEffects.ParticleCount++;
						if (_3DSTG.MainGame.ParticleEffects.ParticleCount >= 1024)
						{
							_3DSTG.MainGame.ParticleEffects.ParticleCount = 0;
						}
						while (_3DSTG.MainGame.ParticleEffects.Particles[_3DSTG.MainGame.ParticleEffects.ParticleCount].Frame != 0)
						{
							_3DSTG.MainGame.ParticleEffects.ParticleCount++;
							if (_3DSTG.MainGame.ParticleEffects.ParticleCount >= 1024)
							{
								_3DSTG.MainGame.ParticleEffects.ParticleCount = 0;
							}
						}
						// Same ring search and particle setup as for enemies, except this particle
						// starts 1 unit along +X instead of 4.
						_3DSTG.MainGame.ParticleEffects.Particles[_3DSTG.MainGame.ParticleEffects.ParticleCount].Position = bullet.Position;
						_3DSTG.MainGame.ParticleEffects.Particles[_3DSTG.MainGame.ParticleEffects.ParticleCount].Position.X = _3DSTG.MainGame.ParticleEffects.Particles[_3DSTG.MainGame.ParticleEffects.ParticleCount].Position.X + 1f;
						_3DSTG.MainGame.ParticleEffects.Particles[_3DSTG.MainGame.ParticleEffects.ParticleCount].Frame = 30;
						_3DSTG.MainGame.ParticleEffects.Particles[_3DSTG.MainGame.ParticleEffects.ParticleCount].Acceleration.X = -1f + _3DSTG.MainGame.NextSignedRandom() * 0.5f;
						_3DSTG.MainGame.ParticleEffects.Particles[_3DSTG.MainGame.ParticleEffects.ParticleCount].Acceleration.Y = _3DSTG.MainGame.NextSignedRandom() * 0.5f;
						_3DSTG.MainGame.ParticleEffects.Particles[_3DSTG.MainGame.ParticleEffects.ParticleCount].Acceleration.Z = _3DSTG.MainGame.NextSignedRandom() * 0.5f;
						_3DSTG.MainGame.ParticleEffects.Particles[_3DSTG.MainGame.ParticleEffects.ParticleCount].Kind = 0;
					}
					// Unlike enemies, a boss is not nudged along X when hit.
					_3DSTG.MainGame.Bosses.enemies[l].HitShake = 4;
					if (_3DSTG.MainGame.Bosses.enemies[l].HitPoints <= 0)
					{
						// ZoomLevel and FovBlend take the boss's screen X and Y divided by 1280
						// and 720. For example, a boss at (640, 360) gives 0.5 and 0.5.
						_3DSTG.MainGame.Camera.ShakeFrames = 10;
						_3DSTG.MainGame.Camera.ZoomLevel = dt.X / 1280f;
						_3DSTG.MainGame.Camera.FovBlend = dt.Y / 720f;
						if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Normal)
						{
							// HitPoints is already 0 or below here, so the bonus is at least 4000 * MissCount.
							// For example, HitPoints = -5 gives (int)(20005 * 0.2) = 4001, times MissCount.
							_3DSTG.MainGame.Stage.PeakChain += (int)((float)(20000 - _3DSTG.MainGame.Bosses.enemies[l].HitPoints) * 0.2f) * _3DSTG.MainGame.Stage.MissCount;
						}
						else
						{
							// The score column for bosses is read from row Kind + 5 of WaveStats.
							_3DSTG.MainGame.Stage.PeakChain += (int)((float)_3DSTG.MainGame.BannedWords.WaveStats[_3DSTG.MainGame.Bosses.enemies[l].Kind + 5, 1] * _3DSTG.MainGame.Stage.Tempo);
						}
					}
					bullet.Life = 0;
					_3DSTG.MainGame.StartFrame--;
					// Boss-hit sparks spawn at the bullet's position with counts 15 and 25. Enemy
					// hits use the enemy's position with 10 and 20.
					if (bullet.Kind == 0)
					{
						_3DSTG.MainGame.ParticleEffects.SpawnSmallSparks(bullet.Position, 15);
					}
					if (bullet.Kind == 10)
					{
						_3DSTG.MainGame.ParticleEffects.SpawnLargeSparks(bullet.Position, 25);
					}
				}
			}
		}
		else if (_3DSTG.MainGame.Player.ScreenPoint.X > bullet.ScreenPosition.X - (float)HitRadii[bullet.Kind] && _3DSTG.MainGame.Player.ScreenPoint.X < bullet.ScreenPosition.X + (float)HitRadii[bullet.Kind] && _3DSTG.MainGame.Player.ScreenPoint.Y > bullet.ScreenPosition.Y - (float)HitRadii[bullet.Kind] && _3DSTG.MainGame.Player.ScreenPoint.Y < bullet.ScreenPosition.Y + (float)HitRadii[bullet.Kind])
		{
			// When Health is 0 or below, an overlapping bullet does nothing and keeps flying.
			if (_3DSTG.MainGame.Player.Health > 0)
			{
				// Damage applies only while the RespawnTimer cooldown has run out. Type 1 costs 5 and sets
				// 10 frames of cooldown; other types cost 1 and set 4 frames.
				if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Endless && _3DSTG.MainGame.Player.RespawnTimer <= 0)
				{
					// Frame still holds Spawn's damageType here, because only reflected bullets
					// have had it changed.
					if (bullet.Frame == 1)
					{
						_3DSTG.MainGame.Player.Health -= 5;
						_3DSTG.MainGame.Player.RespawnTimer = 10;
					}
					else
					{
						_3DSTG.MainGame.Player.Health--;
						_3DSTG.MainGame.Player.RespawnTimer = 4;
					}
				}
				// CanScore is cleared on every hit in Endless mode, even while RespawnTimer blocks
				// the Health loss.
				if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Endless)
				{
					_3DSTG.MainGame.Stage.CanScore = false;
				}
				// FlashTimer and the gauge penalties below apply on every hit, whatever
				// RespawnTimer says.
				_3DSTG.MainGame.Stage.FlashTimer = 5;
				// ComboGauge loses 50 per hit and is clamped at 0.
				_3DSTG.MainGame.Stage.ComboGauge -= 50;
				if (_3DSTG.MainGame.Stage.ComboGauge < 0)
				{
					_3DSTG.MainGame.Stage.ComboGauge = 0;
				}
				// In Normal mode MissCount drops by 50 for type 1 and by 20 otherwise, and
				// SpawnBurst gets 2 or 0 to match.
				if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Normal)
				{
					if (bullet.Frame == 1)
					{
						_3DSTG.MainGame.Stage.MissCount -= 50;
						_3DSTG.MainGame.GameEffects.SpawnBurst(2);
					}
					else
					{
						_3DSTG.MainGame.Stage.MissCount -= 20;
						_3DSTG.MainGame.GameEffects.SpawnBurst(0);
					}
				}
				// The clamp runs in both modes, but MissCount is only lowered in Normal mode, just
				// above.
				if (_3DSTG.MainGame.Stage.MissCount < 0)
				{
					_3DSTG.MainGame.Stage.MissCount = 0;
				}
				// SecondGauge loses 100 only while it is under 10000, then is clamped at 0. Values of
				// 10000 or more are left unchanged.
				if (_3DSTG.MainGame.Stage.SecondGauge < 10000)
				{
					// For example, 10050 stays 10050, 9950 drops to 9850, and 50 drops to -50 and
					// is then clamped to 0.
					_3DSTG.MainGame.Stage.SecondGauge -= 100;
				}
				if (_3DSTG.MainGame.Stage.SecondGauge < 0)
				{
					_3DSTG.MainGame.Stage.SecondGauge = 0;
				}
				// Reaching here means ScreenPoint lay strictly inside the square of half-width
				// HitRadii[Kind] around the bullet, and Health was above 0. For kind 10 the
				// half-width is 30, so a bullet at (125, 90) hits ScreenPoint (100, 100) and one
				// at (131, 100) does not.
				bullet.Life = 0;
				_3DSTG.MainGame.StartFrame--;
				// ClearCount rises once for each bullet that hits the player here.
				_3DSTG.MainGame.Stage.ClearCount++;
				_3DSTG.MainGame.soundManager.HitPending = true;
				// A type 1 bullet also throws five particles, each accelerated along twice the
				// bullet's velocity plus a random spread, using the same ring search.
				if (bullet.Frame == 1)
				{
					for (int n = 0; n < 5; n++)
					{
						_3DSTG.MainGame.ParticleEffects.ParticleCount++;
						if (_3DSTG.MainGame.ParticleEffects.ParticleCount >= 1024)
						{
							_3DSTG.MainGame.ParticleEffects.ParticleCount = 0;
						}
						while (_3DSTG.MainGame.ParticleEffects.Particles[_3DSTG.MainGame.ParticleEffects.ParticleCount].Frame != 0)
						{
							_3DSTG.MainGame.ParticleEffects.ParticleCount++;
							if (_3DSTG.MainGame.ParticleEffects.ParticleCount >= 1024)
							{
								_3DSTG.MainGame.ParticleEffects.ParticleCount = 0;
							}
						}
						_3DSTG.MainGame.ParticleEffects.Particles[_3DSTG.MainGame.ParticleEffects.ParticleCount].Position = bullet.Position;
						_3DSTG.MainGame.ParticleEffects.Particles[_3DSTG.MainGame.ParticleEffects.ParticleCount].Frame = 30;
						_3DSTG.MainGame.ParticleEffects.Particles[_3DSTG.MainGame.ParticleEffects.ParticleCount].Acceleration.X = bullet.Velocity.X * 2f + _3DSTG.MainGame.NextSignedRandom() * 0.5f;
						_3DSTG.MainGame.ParticleEffects.Particles[_3DSTG.MainGame.ParticleEffects.ParticleCount].Acceleration.Y = bullet.Velocity.Y * 2f + _3DSTG.MainGame.NextSignedRandom() * 0.5f;
						_3DSTG.MainGame.ParticleEffects.Particles[_3DSTG.MainGame.ParticleEffects.ParticleCount].Acceleration.Z = bullet.Velocity.Z * 2f + _3DSTG.MainGame.NextSignedRandom() * 0.5f;
						_3DSTG.MainGame.ParticleEffects.Particles[_3DSTG.MainGame.ParticleEffects.ParticleCount].Kind = 1;
					}
				}
				// The hit burst is centred on Player.SpawnPosition, not on the bullet.
				_3DSTG.MainGame.ParticleEffects.SpawnHitBurst(_3DSTG.MainGame.Player.SpawnPosition, 50);
				// hidan only rises when UseSavedSeed is false. The same guard wraps every
				// HitCount, creditCount and Save counter increment in this method.
				if (!_3DSTG.MainGame.UseSavedSeed)
				{
					_3DSTG.MainGame.Save.hidan++;
				}
				_3DSTG.MainGame.vibrationLeft = 1f;
				_3DSTG.MainGame.Camera.ShakeFrames = 5;
				_3DSTG.MainGame.Camera.CameraScale = 0.5f;
			}
		}
		else if (_3DSTG.MainGame.Stage.FlashCounter > 0 || _3DSTG.MainGame.Stage.CueDelay > 0)
		{
			// While FlashCounter or CueDelay is positive, every non-reflected bullet that misses
			// the player's square is removed on its update. SpawnEffect and SpawnObject(…, 0) are
			// called at its world position.
			bullet.Life = 0;
			_3DSTG.MainGame.StartFrame--;
			_3DSTG.MainGame.SpawnEffect(bullet.Position);
			_3DSTG.MainGame.SpawnObject(bullet.Position, 0);
			if (!_3DSTG.MainGame.UseSavedSeed)
			{
				_3DSTG.MainGame.HitCount++;
			}
			if (!_3DSTG.MainGame.UseSavedSeed)
			{
				_3DSTG.MainGame.Save.jisseki[5] += 1;
			}
		}
		else if (_3DSTG.MainGame.Stage.ShakeTimer > 0)
		{
			// On exactly frame 23 of ShakeTimer, non-reflected bullets of kinds below 10 within 250
			// screen units of ScreenPoint are cleared.
			if (_3DSTG.MainGame.Stage.ShakeTimer == 23 && bullet.Kind < 10 && Vector3.Distance(bullet.ScreenPosition, _3DSTG.MainGame.Player.ScreenPoint) < 250f)
			{
				// A bullet reaching this test cannot be in the player's hit square, because that
				// branch comes first. So the 250-unit circle here clears the ring around it.
				bullet.Life = 0;
				_3DSTG.MainGame.StartFrame--;
				_3DSTG.MainGame.SpawnEffect(bullet.Position);
				_3DSTG.MainGame.SpawnObject(bullet.Position, 0);
				// LastEvent, creditCount, HitCount, jisseki[5] and ComboGauge each rise by one per
				// cleared bullet. The loop below raises the same set.
				_3DSTG.MainGame.Stage.LastEvent++;
				if (!_3DSTG.MainGame.UseSavedSeed)
				{
					_3DSTG.MainGame.creditCount++;
				}
				if (!_3DSTG.MainGame.UseSavedSeed)
				{
					_3DSTG.MainGame.HitCount++;
				}
				if (!_3DSTG.MainGame.UseSavedSeed)
				{
					_3DSTG.MainGame.Save.jisseki[5] += 1;
				}
				_3DSTG.MainGame.Stage.ComboGauge += 1;
			}
			// This loop runs on every frame while ShakeTimer > 0, not only on frame 23, and checks
			// the first 150 entries of PlayerShots.Particles. A bullet already cleared by the
			// frame 23 test fails the Life check.
			for (int num2 = 0; num2 < 150; num2++)
			{
				// Clears a bullet of kind below 10 inside a box around Particles entries with Kind == 1.
				// The box reaches 168 units left, 128 units right and 45 units up and down.
				if (_3DSTG.MainGame.PlayerShots.Particles[num2].State <= 0 || bullet.Life <= 0 || _3DSTG.MainGame.PlayerShots.Particles[num2].Kind != 1 || bullet.Kind >= 10 || !((float)_3DSTG.MainGame.PlayerShots.Particles[num2].ScreenPosition.X > bullet.ScreenPosition.X - 168f) || !((float)_3DSTG.MainGame.PlayerShots.Particles[num2].ScreenPosition.X < bullet.ScreenPosition.X + 128f) || !((float)_3DSTG.MainGame.PlayerShots.Particles[num2].ScreenPosition.Y > bullet.ScreenPosition.Y - 45f) || !((float)_3DSTG.MainGame.PlayerShots.Particles[num2].ScreenPosition.Y < bullet.ScreenPosition.Y + 45f))
				{
					continue;
				}
				// Clearing sets Life to 0, and the Life check in the condition above then makes
				// every later entry skip this bullet, so it is counted once.
				bullet.Life = 0;
				_3DSTG.MainGame.StartFrame--;
				_3DSTG.MainGame.SpawnEffect(bullet.Position);
				// A drop is spawned only while StageNumber is under 80, but the counters below still rise.
				if ((float)_3DSTG.MainGame.Stage.StageNumber < 80f)
				{
					_3DSTG.MainGame.SpawnObject(bullet.Position, 0);
				}
				_3DSTG.MainGame.Stage.LastEvent++;
				if (!_3DSTG.MainGame.UseSavedSeed)
				{
					_3DSTG.MainGame.creditCount++;
				}
				if (!_3DSTG.MainGame.UseSavedSeed)
				{
					_3DSTG.MainGame.HitCount++;
				}
				if (!_3DSTG.MainGame.UseSavedSeed)
				{
					_3DSTG.MainGame.Save.jisseki[5] += 1;
				}
				_3DSTG.MainGame.Stage.ComboGauge += 1;
			}
		}
		else if (_3DSTG.MainGame.Combo > 0 && _3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Normal && bullet.ScreenPosition.X > 1380f - (float)((100 - _3DSTG.MainGame.Combo) * 26))
		{
			// In Normal mode with Combo > 0, bullets to the right of screen X 1380 - (100 - Combo)
			// * 26 are removed without effects. For example, Combo 60 puts the line at 1380 - 1040
			// = 340.
			bullet.Life = 0;
			_3DSTG.MainGame.StartFrame--;
		}
		// Outside roughly -30..1290 in X and -250..970 in Y the bullet is dropped. The Life check
		// prevents a second StartFrame decrement for an already killed bullet.
		if (bullet.Life > 0 && (bullet.ScreenPosition.X < -30f || bullet.ScreenPosition.X > 1290f || bullet.ScreenPosition.Y > 970f || bullet.ScreenPosition.Y < -250f))
		{
			// This runs after the branches above, so a bullet that was just reflected, or that
			// overlapped a player with no Health, can still be dropped here on the same frame.
			bullet.Life = 0;
			_3DSTG.MainGame.StartFrame--;
		}
		// Lifetime is counted in age steps. Once Age passes it, the bullet is removed.
		if (bullet.Life > 0 && bullet.Age > bullet.Lifetime)
		{
			// For example, Lifetime 320 removes the bullet on the update where Age reaches 321.
			bullet.Life = 0;
			_3DSTG.MainGame.StartFrame--;
		}
	}
	/// <summary>
	/// Claims the next free slot, searching from MainGame.Score and wrapping at 2048, then leaves
	/// MainGame.Score on it so callers can finish setting it up via EnemyBullets.Bullets[Score]. If all
	/// 2048 slots are live, the search never ends.
	/// </summary>
	public void Spawn(int life, int lifetime, int kind, int damageType, Vector3 position)
	{
		// The search reads this pool while the writes go to MainGame.EnemyBullets, so this only holds
		// together when this pool is MainGame.EnemyBullets.
		while (Bullets[_3DSTG.MainGame.Score].Life != 0)
		{
			// Score is both the search cursor and the result. A free slot at the current Score is
			// reused at once; otherwise, starting at 2047 with that slot live, the search wraps
			// and stops at 0 if that one is free.
			_3DSTG.MainGame.Score++;
			if (_3DSTG.MainGame.Score >= 2048)
			{
				_3DSTG.MainGame.Score = 0;
			}
		}
		// Velocity is not written here, so callers must set it; otherwise the slot keeps its
		// previous occupant's velocity. life must be positive for UpdateBullets to step the slot
		// and for the next search to skip it. Every call in this file passes 1.
		_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Life = life;
		_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Lifetime = lifetime;
		_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Kind = kind;
		// Frame stores damageType. UpdateBullet treats 1 as the heavy type for player damage and
		// maps it to 4 on reflection.
		_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Frame = damageType;
		_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Age = 0;
		_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Scale = 1f;
		_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Position.X = position.X;
		_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Position.Y = position.Y;
		_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Position.Z = position.Z;
		_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Rotation = 0f;
		_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Spin = 0f;
		_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].ScreenPosition = _3DSTG.MainGame.Camera.ScreenViewport.Project(_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Position, _3DSTG.MainGame.LightViewMatrix, _3DSTG.MainGame.ViewMatrix, _3DSTG.MainGame.Camera.BaseView);
		// Cleared so a reused slot does not stay reflected from its previous occupant.
		_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].IsAlive = false;
		_3DSTG.MainGame.StartFrame++;
	}
	/// <summary>
	/// Fan shots fired by a Shooter. num comes from BlockIndex, capped at 10, and adds more and faster
	/// bullets.
	/// </summary>
	public void SpawnShots(Shooter shooter)
	{
		int num = _3DSTG.MainGame.Stage.BlockIndex;
		if (num > 10)
		{
			num = 10;
		}
		if (shooter.Kind < 3)
		{
			// Kinds below 3 fire 3 + num bullets spaced 2 degrees apart. With num 0 the angles are
			// -3, -1 and 1 degrees. Speed is 1/7 per frame, rising to 1/3 at num 10.
			for (int i = 0; i < 3 + num; i++)
			{
				Spawn(1, 320, 0, 3, shooter.Position);
				Direction = shooter.PlayerOffset;
				// World +Z turned by the camera rotation becomes the spin axis, so the fan opens
				// in the plane perpendicular to it.
				ForwardAxis = Vector3.Transform(Vector3.UnitZ, _3DSTG.MainGame.Camera.YawPitchRotation);
				Rotation = Quaternion.CreateFromAxisAngle(ForwardAxis, MathHelper.ToRadians(i * 2 - (3 + num)));
				Direction = Vector3.Transform(Direction, Rotation);
				// Normalising after the rotation drops PlayerOffset's length, so only its
				// direction matters and the divisor alone sets the speed.
				Direction = Vector3.Normalize(Direction);
				_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / (7f - (float)num * 0.4f);
				// While BonusTimer > 0, every new bullet's velocity is also scaled by SpeedScale. Each pattern
				// below repeats this.
				if (_3DSTG.MainGame.Stage.BonusTimer > 0)
				{
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity *= _3DSTG.MainGame.Stage.SpeedScale;
				}
			}
			return;
		}
		if (shooter.Kind == 6)
		{
			// Kind 6 fires 2 + num kind 10 bullets spaced 6 degrees apart, and bullets further
			// from the middle are a little faster. With num 0, j = 0 and 1 give angles -6 and 0
			// and speed factors 1.01 and 1.00.
			for (int j = 0; j < 2 + num; j++)
			{
				Spawn(1, 220, 10, 1, shooter.Position);
				Direction = shooter.PlayerOffset;
				ForwardAxis = Vector3.Transform(Vector3.UnitZ, _3DSTG.MainGame.Camera.YawPitchRotation);
				Rotation = Quaternion.CreateFromAxisAngle(ForwardAxis, MathHelper.ToRadians(j * 6 - (2 + num) * 3));
				Direction = Vector3.Transform(Direction, Rotation);
				Direction = Vector3.Normalize(Direction);
				_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / (8f - (float)num * 0.4f) * (1f + Math.Abs((float)j - ((float)(2 + num) + 0f) * 0.5f) * 0.01f);
				if (_3DSTG.MainGame.Stage.BonusTimer > 0)
				{
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity *= _3DSTG.MainGame.Stage.SpeedScale;
				}
			}
			return;
		}
		// Every other kind fires 10 + num * 4 bullets spaced 2 degrees apart, with divisor 10 -
		// num * 0.7. At num 10 that is 50 bullets at speed 1/3.
		for (int k = 0; k < 10 + num * 4; k++)
		{
			Spawn(1, 320, 0, 3, shooter.Position);
			Direction = shooter.PlayerOffset;
			ForwardAxis = Vector3.Transform(Vector3.UnitZ, _3DSTG.MainGame.Camera.YawPitchRotation);
			Rotation = Quaternion.CreateFromAxisAngle(ForwardAxis, MathHelper.ToRadians(k * 2 - (10 + num * 4)));
			Direction = Vector3.Transform(Direction, Rotation);
			Direction = Vector3.Normalize(Direction);
			_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / (10f - (float)num * 0.7f);
			if (_3DSTG.MainGame.Stage.BonusTimer > 0)
			{
				_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity *= _3DSTG.MainGame.Stage.SpeedScale;
			}
		}
	}
	/// <summary>
	/// Per-type firing schedule for Shooters, keyed on FirePattern and timed on the counter Age. num comes
	/// from Multiplier in Normal mode and from BlockIndex in Endless mode, is 0 otherwise, and is capped at 10.
	/// </summary>
	public void FireShots(Shooter shooter)
	{
		int num = 0;
		if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Normal)
		{
			num = _3DSTG.MainGame.Stage.Multiplier;
		}
		if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Endless)
		{
			num = _3DSTG.MainGame.Stage.BlockIndex;
		}
		if (num > 10)
		{
			num = 10;
		}
		// Patterns 1 to 4, 6, 11, 14, 18, 19 and 20 do not test HasBeenOnScreen, so they can fire
		// before the shooter has appeared. The others wait for it.
		switch (shooter.FirePattern)
		{
		case 6:
			// This test is (Age % 30) / SpeedLevel == 0, so it fires whenever the remainder is below SpeedLevel.
			// The other cases instead test Age % (N / SpeedLevel).
			if (shooter.Age > 100 && shooter.Age < 300 && shooter.Age % 30 / _3DSTG.MainGame.Stage.SpeedLevel == 0)
			{
				// With SpeedLevel 2, remainders 0 and 1 both pass, so the 20-bullet fan fires on
				// two frames in a row every 30. SpeedLevel 1 passes only remainder 0.
				for (int j = 0; j < 20; j++)
				{
					Spawn(1, 320, 0, 0, shooter.Position);
					Direction = shooter.PlayerOffset;
					ForwardAxis = Vector3.Transform(Vector3.UnitZ, _3DSTG.MainGame.Camera.YawPitchRotation);
					Rotation = Quaternion.CreateFromAxisAngle(ForwardAxis, MathHelper.ToRadians(j * 2 - 20));
					Direction = Vector3.Transform(Direction, Rotation);
					Direction = Vector3.Normalize(Direction);
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / 8f;
					if (_3DSTG.MainGame.Stage.BonusTimer > 0)
					{
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity *= _3DSTG.MainGame.Stage.SpeedScale;
					}
				}
			}
			return;
		case 1:
			// N / SpeedLevel is integer division. SpeedLevel must be between 1 and N, or the modulo divides by
			// zero.
			if (shooter.Age < 200 && shooter.Age % (40 / _3DSTG.MainGame.Stage.SpeedLevel) == 0)
			{
				// For example, SpeedLevel 2 gives period 20, so this fires on Age 0, 20, …, 180:
				// ten single aimed shots.
				Spawn(1, 320, 0, 0, shooter.Position);
				Direction = shooter.PlayerOffset;
				Direction = Vector3.Normalize(Direction);
				if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Normal)
				{
					// Normal mode uses a fixed divisor of 10. Endless speeds up with num, from 1/8
					// at num 0 to 1/3 at num 10.
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / 10f;
				}
				else
				{
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / (8f - (float)num * 0.5f);
				}
				if (_3DSTG.MainGame.Stage.BonusTimer > 0)
				{
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity *= _3DSTG.MainGame.Stage.SpeedScale;
				}
			}
			return;
		case 2:
			if (shooter.Age < 200 && shooter.Age % (40 / _3DSTG.MainGame.Stage.SpeedLevel) == 0)
			{
				// Same timing as pattern 1, with a fixed divisor of 7 in every mode.
				Spawn(1, 320, 0, 0, shooter.Position);
				Direction = shooter.PlayerOffset;
				Direction = Vector3.Normalize(Direction);
				_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / 7f;
				if (_3DSTG.MainGame.Stage.BonusTimer > 0)
				{
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity *= _3DSTG.MainGame.Stage.SpeedScale;
				}
			}
			return;
		case 3:
			if (shooter.Age < 100 && shooter.Age % (40 / _3DSTG.MainGame.Stage.SpeedLevel) == 0)
			{
				// Only during the first 100 age steps, with divisor 3, the fastest single aimed
				// shot here.
				Spawn(1, 320, 0, 0, shooter.Position);
				Direction = shooter.PlayerOffset;
				Direction = Vector3.Normalize(Direction);
				_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / 3f;
				if (_3DSTG.MainGame.Stage.BonusTimer > 0)
				{
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity *= _3DSTG.MainGame.Stage.SpeedScale;
				}
			}
			return;
		case 4:
			if (shooter.Age < 120 && shooter.Age % (60 / _3DSTG.MainGame.Stage.SpeedLevel) == 20)
			{
				// This fires when the remainder is 20, so the period must be above 20. SpeedLevel
				// 1 gives period 60 and fires at Age 20 and 80, SpeedLevel 2 fires at 20, 50, 80
				// and 110, and SpeedLevel 3 gives period 20, whose remainder never reaches 20.
				Spawn(1, 220, 10, 1, shooter.Position);
				Direction = shooter.PlayerOffset;
				Direction = Vector3.Normalize(Direction);
				_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / (4f - (float)num * 0.2f);
				if (_3DSTG.MainGame.Stage.BonusTimer > 0)
				{
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity *= _3DSTG.MainGame.Stage.SpeedScale;
				}
			}
			return;
		case 5:
			// Burst: the first shot (BurstIndex == 0) picks the velocity and stores it in BurstVelocity, later shots
			// reuse it, and only shots with BurstIndex up to 1 + Multiplier fire. BurstIndex wraps to 0 after 20.
			if (shooter.HasBeenOnScreen && shooter.Age > 50 && shooter.Age < 90 && shooter.Age % (2 / _3DSTG.MainGame.Stage.SpeedLevel) == 0)
			{
				if (shooter.BurstIndex <= 1 + _3DSTG.MainGame.Stage.Multiplier)
				{
					Spawn(1, 320, 0, 0, shooter.Position);
					if (shooter.BurstIndex == 0)
					{
						// Because BurstVelocity already includes the SpeedScale scaling, the reuse below scales it a
						// second time when BonusTimer > 0.
						Direction = shooter.PlayerOffset;
						Direction = Vector3.Normalize(Direction);
						if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Normal)
						{
							_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / 5f;
						}
						else
						{
							_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / (4f - (float)num * 0.1f);
						}
						if (_3DSTG.MainGame.Stage.BonusTimer > 0)
						{
							_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity *= _3DSTG.MainGame.Stage.SpeedScale;
						}
						// BurstVelocity is kept on the shooter between calls, so the later bullets
						// of a burst follow the first one's aim even after the player moves.
						shooter.BurstVelocity = _3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity;
					}
					else
					{
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = shooter.BurstVelocity;
						if (_3DSTG.MainGame.Stage.BonusTimer > 0)
						{
							_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity *= _3DSTG.MainGame.Stage.SpeedScale;
						}
					}
				}
				// For example, with Multiplier 1 the shots at BurstIndex 0, 1 and 2 fire, 3 to 20
				// only advance the counter, and then it wraps to 0.
				shooter.BurstIndex++;
				if (shooter.BurstIndex > 20)
				{
					shooter.BurstIndex = 0;
				}
			}
			return;
		case 19:
			if (shooter.Age == 60)
			{
				Spawn(1, 120, 10, 1, shooter.Position);
				// Aimed at the world origin rather than along PlayerOffset.
				Direction = Vector3.Zero - shooter.Position;
				Direction = Vector3.Normalize(Direction);
				_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / (4f - (float)num * 0.1f);
				if (_3DSTG.MainGame.Stage.BonusTimer > 0)
				{
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity *= _3DSTG.MainGame.Stage.SpeedScale;
				}
			}
			return;
		case 18:
			if (shooter.Age == 40)
			{
				// A single kind 10 shot at Age 40 exactly, aimed along PlayerOffset.
				Spawn(1, 120, 10, 1, shooter.Position);
				Direction = shooter.PlayerOffset;
				Direction = Vector3.Normalize(Direction);
				_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / (4f - (float)num * 0.1f);
				if (_3DSTG.MainGame.Stage.BonusTimer > 0)
				{
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity *= _3DSTG.MainGame.Stage.SpeedScale;
				}
			}
			return;
		case 20:
			if (shooter.Age > 120 && shooter.Age % ((40 - num) / _3DSTG.MainGame.Stage.SpeedLevel) == 0)
			{
				// The period (40 - num) / SpeedLevel shortens with num. num 10 at SpeedLevel 1
				// gives 30, and num 0 at SpeedLevel 2 gives 20.
				Spawn(1, 120, 10, 1, shooter.Position);
				Direction = shooter.PlayerOffset;
				Direction = Vector3.Normalize(Direction);
				_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / (3f - (float)num * 0.1f);
				if (_3DSTG.MainGame.Stage.BonusTimer > 0)
				{
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity *= _3DSTG.MainGame.Stage.SpeedScale;
				}
			}
			return;
		case 21:
			if (shooter.HasBeenOnScreen && shooter.Age > 10 && shooter.Age < 20 && shooter.Age % (2 / _3DSTG.MainGame.Stage.SpeedLevel) == 0)
			{
				// Same burst scheme as pattern 5, but in the Age window 11 to 19 and limited by
				// num instead of Multiplier.
				if (shooter.BurstIndex <= 1 + num)
				{
					Spawn(1, 320, 0, 0, shooter.Position);
					if (shooter.BurstIndex == 0)
					{
						Direction = shooter.PlayerOffset;
						Direction = Vector3.Normalize(Direction);
						if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Normal)
						{
							_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / 6f;
						}
						else
						{
							_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / (5f - (float)num * 0.2f);
						}
						if (_3DSTG.MainGame.Stage.BonusTimer > 0)
						{
							_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity *= _3DSTG.MainGame.Stage.SpeedScale;
						}
						shooter.BurstVelocity = _3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity;
					}
					else
					{
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = shooter.BurstVelocity;
						if (_3DSTG.MainGame.Stage.BonusTimer > 0)
						{
							_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity *= _3DSTG.MainGame.Stage.SpeedScale;
						}
					}
				}
				shooter.BurstIndex++;
				if (shooter.BurstIndex > 20)
				{
					shooter.BurstIndex = 0;
				}
			}
			return;
		case 22:
			if (shooter.HasBeenOnScreen && shooter.Age > 10 && shooter.Age < 80 && shooter.Age % (2 / _3DSTG.MainGame.Stage.SpeedLevel) == 0)
			{
				// Unlike types 5 and 21, BurstIndex is neither limited nor advanced here, so every
				// qualifying frame fires and reuses BurstVelocity unless BurstIndex is 0.
				Spawn(1, 320, 5, 0, shooter.Position);
				// These are kind 5 bullets, which UpdateBullet turns 3 degrees per frame in both
				// position and velocity.
				if (shooter.BurstIndex == 0)
				{
					Direction = shooter.PlayerOffset;
					Direction = Vector3.Normalize(Direction);
					if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Normal)
					{
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / 6f;
					}
					else
					{
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / (3.5f - (float)num * 0.1f);
					}
					if (_3DSTG.MainGame.Stage.BonusTimer > 0)
					{
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity *= _3DSTG.MainGame.Stage.SpeedScale;
					}
					shooter.BurstVelocity = _3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity;
				}
				else
				{
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = shooter.BurstVelocity;
					if (_3DSTG.MainGame.Stage.BonusTimer > 0)
					{
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity *= _3DSTG.MainGame.Stage.SpeedScale;
					}
				}
			}
			return;
		case 17:
			if (shooter.HasBeenOnScreen && shooter.Age > 10 && shooter.Age < 40 && shooter.Age % (2 / _3DSTG.MainGame.Stage.SpeedLevel) == 0)
			{
				// As in pattern 22, BurstIndex is neither checked against a limit nor advanced
				// here.
				Spawn(1, 220, 10, 1, shooter.Position);
				if (shooter.BurstIndex == 0)
				{
					// Direction is fixed at -X, not aimed at the player.
					Direction = new Vector3(-1f, 0f, 0f);
					if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Normal)
					{
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / 6f;
					}
					else
					{
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / (3.5f - (float)num * 0.1f);
					}
					if (_3DSTG.MainGame.Stage.BonusTimer > 0)
					{
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity *= _3DSTG.MainGame.Stage.SpeedScale;
					}
					shooter.BurstVelocity = _3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity;
				}
				else
				{
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = shooter.BurstVelocity;
					if (_3DSTG.MainGame.Stage.BonusTimer > 0)
					{
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity *= _3DSTG.MainGame.Stage.SpeedScale;
					}
				}
			}
			return;
		case 7:
			if (shooter.HasBeenOnScreen && shooter.Age % ((60 - _3DSTG.MainGame.Stage.Multiplier * 4) / _3DSTG.MainGame.Stage.SpeedLevel) == 0 && shooter.Age < 200)
			{
				// The period (60 - Multiplier * 4) / SpeedLevel shrinks as Multiplier grows;
				// Multiplier 5 at SpeedLevel 1 gives 40. The fan has 10 + Multiplier bullets,
				// while the speed divisor uses num.
				for (int k = 0; k < 10 + _3DSTG.MainGame.Stage.Multiplier; k++)
				{
					Spawn(1, 320, 0, 0, shooter.Position);
					Direction = shooter.PlayerOffset;
					ForwardAxis = Vector3.Transform(Vector3.UnitZ, _3DSTG.MainGame.Camera.YawPitchRotation);
					Rotation = Quaternion.CreateFromAxisAngle(ForwardAxis, MathHelper.ToRadians((float)k * 2f - 10f - (float)_3DSTG.MainGame.Stage.Multiplier * 0.5f));
					Direction = Vector3.Transform(Direction, Rotation);
					Direction = Vector3.Normalize(Direction);
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / (8f - (float)num * 0.35f);
					if (_3DSTG.MainGame.Stage.BonusTimer > 0)
					{
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity *= _3DSTG.MainGame.Stage.SpeedScale;
					}
				}
			}
			return;
		case 8:
			if (shooter.HasBeenOnScreen && shooter.Age % ((80 - _3DSTG.MainGame.Stage.Multiplier * 4) / _3DSTG.MainGame.Stage.SpeedLevel) == 0 && shooter.Age < 200)
			{
				int num2 = _3DSTG.MainGame.Stage.Multiplier;
				// 20 + 2 * Multiplier bullets spaced 2 degrees apart. With Multiplier 2 that is 24
				// bullets from -24 to 22 degrees.
				for (int l = 0; l < 20 + num2 * 2; l++)
				{
					Spawn(1, 320, 0, 0, shooter.Position);
					Direction = shooter.PlayerOffset;
					ForwardAxis = Vector3.Transform(Vector3.UnitZ, _3DSTG.MainGame.Camera.YawPitchRotation);
					Rotation = Quaternion.CreateFromAxisAngle(ForwardAxis, MathHelper.ToRadians((float)l * 2f - 20f - (float)num2 * 2f));
					Direction = Vector3.Transform(Direction, Rotation);
					Direction = Vector3.Normalize(Direction);
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / 8f;
					if (_3DSTG.MainGame.Stage.BonusTimer > 0)
					{
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity *= _3DSTG.MainGame.Stage.SpeedScale;
					}
				}
			}
			return;
		case 9:
			if (shooter.HasBeenOnScreen && shooter.Age % ((40 - _3DSTG.MainGame.Stage.Multiplier * 4) / _3DSTG.MainGame.Stage.SpeedLevel) == 0 && shooter.Age < 300)
			{
				// A fixed 30-bullet fan from -30 to 28 degrees at divisor 10, unaffected by num.
				for (int m = 0; m < 30; m++)
				{
					Spawn(1, 320, 0, 0, shooter.Position);
					Direction = shooter.PlayerOffset;
					ForwardAxis = Vector3.Transform(Vector3.UnitZ, _3DSTG.MainGame.Camera.YawPitchRotation);
					Rotation = Quaternion.CreateFromAxisAngle(ForwardAxis, MathHelper.ToRadians((float)m * 2f - 30f));
					Direction = Vector3.Transform(Direction, Rotation);
					Direction = Vector3.Normalize(Direction);
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / 10f;
					if (_3DSTG.MainGame.Stage.BonusTimer > 0)
					{
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity *= _3DSTG.MainGame.Stage.SpeedScale;
					}
				}
			}
			return;
		case 10:
			if (shooter.HasBeenOnScreen && shooter.Age % (20 / _3DSTG.MainGame.Stage.SpeedLevel) == 0 && shooter.Age < 240)
			{
				for (int n = 0; n < 30; n++)
				{
					Spawn(1, 320, 0, 0, shooter.Position);
					Direction = shooter.PlayerOffset;
					// The spread axis pitches with Age, so the fan rotates over time.
					ForwardAxis = Vector3.Transform(Vector3.UnitZ, Matrix.CreateFromYawPitchRoll(0f, MathHelper.ToRadians(shooter.Age), 0f));
					Rotation = Quaternion.CreateFromAxisAngle(ForwardAxis, MathHelper.ToRadians((float)n * 2f - 30f));
					Direction = Vector3.Transform(Direction, Rotation);
					Direction = Vector3.Normalize(Direction);
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / 10f;
					if (_3DSTG.MainGame.Stage.BonusTimer > 0)
					{
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity *= _3DSTG.MainGame.Stage.SpeedScale;
					}
				}
			}
			return;
		case 11:
			if (shooter.Age > 20 && shooter.Age < 300 && shooter.Age % (30 / _3DSTG.MainGame.Stage.SpeedLevel) == 0)
			{
				// 20 bullets from -20 to 18 degrees every 30 / SpeedLevel age steps between Age 21
				// and 299. They speed up with num.
				for (int num3 = 0; num3 < 20; num3++)
				{
					Spawn(1, 320, 0, 0, shooter.Position);
					Direction = shooter.PlayerOffset;
					ForwardAxis = Vector3.Transform(Vector3.UnitZ, _3DSTG.MainGame.Camera.YawPitchRotation);
					Rotation = Quaternion.CreateFromAxisAngle(ForwardAxis, MathHelper.ToRadians(num3 * 2 - 20));
					Direction = Vector3.Transform(Direction, Rotation);
					Direction = Vector3.Normalize(Direction);
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / (8f - (float)num * 0.2f);
					if (_3DSTG.MainGame.Stage.BonusTimer > 0)
					{
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity *= _3DSTG.MainGame.Stage.SpeedScale;
					}
				}
			}
			return;
		case 14:
			if (shooter.Age > 20 && shooter.Age < 300 && shooter.Age % ((14 - num / 2) / _3DSTG.MainGame.Stage.SpeedLevel) == 0)
			{
				// The period is (14 - num / 2) / SpeedLevel with integer halves. num 5 gives 12 at
				// SpeedLevel 1 and 6 at SpeedLevel 2.
				for (int num4 = 0; num4 < 20; num4++)
				{
					Spawn(1, 320, 0, 0, shooter.Position);
					Direction = shooter.PlayerOffset;
					ForwardAxis = Vector3.Transform(Vector3.UnitZ, _3DSTG.MainGame.Camera.YawPitchRotation);
					Rotation = Quaternion.CreateFromAxisAngle(ForwardAxis, MathHelper.ToRadians(num4 * 2 - 20));
					Direction = Vector3.Transform(Direction, Rotation);
					Direction = Vector3.Normalize(Direction);
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / (6f - (float)num * 0.2f);
					if (_3DSTG.MainGame.Stage.BonusTimer > 0)
					{
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity *= _3DSTG.MainGame.Stage.SpeedScale;
					}
				}
			}
			return;
		case 12:
			if (shooter.HasBeenOnScreen && shooter.Age < 30 && shooter.Age % 10 == 0)
			{
				// Fires only at Age 0, 10 and 20, each time a 5-bullet fan at -5, -3, -1, 1 and 3
				// degrees.
				for (int num5 = 0; num5 < 5; num5++)
				{
					Spawn(1, 320, 0, 0, shooter.Position);
					Direction = shooter.PlayerOffset;
					ForwardAxis = Vector3.Transform(Vector3.UnitZ, _3DSTG.MainGame.Camera.YawPitchRotation);
					Rotation = Quaternion.CreateFromAxisAngle(ForwardAxis, MathHelper.ToRadians(num5 * 2 - 5));
					Direction = Vector3.Transform(Direction, Rotation);
					Direction = Vector3.Normalize(Direction);
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / (5f - (float)num * 0.1f);
					if (_3DSTG.MainGame.Stage.BonusTimer > 0)
					{
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity *= _3DSTG.MainGame.Stage.SpeedScale;
					}
				}
			}
			return;
		case 13:
			if (shooter.HasBeenOnScreen && shooter.Age == 60)
			{
				// One volley at Age 60: six kind 10 bullets spaced 10 degrees apart, from -25 to
				// 25.
				for (int num6 = 0; num6 < 6; num6++)
				{
					Spawn(1, 220, 10, 1, shooter.Position);
					Direction = shooter.PlayerOffset;
					ForwardAxis = Vector3.Transform(Vector3.UnitZ, _3DSTG.MainGame.Camera.YawPitchRotation);
					Rotation = Quaternion.CreateFromAxisAngle(ForwardAxis, MathHelper.ToRadians((float)num6 * 10f - 25f));
					Direction = Vector3.Transform(Direction, Rotation);
					Direction = Vector3.Normalize(Direction);
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / (5f - (float)num * 0.2f);
					if (_3DSTG.MainGame.Stage.BonusTimer > 0)
					{
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity *= _3DSTG.MainGame.Stage.SpeedScale;
					}
				}
			}
			return;
		case 15:
			if (shooter.HasBeenOnScreen && shooter.Age % (100 / _3DSTG.MainGame.Stage.SpeedLevel) == 30 && shooter.Age < 80)
			{
				// With SpeedLevel 1 this fires only at Age 30. The 60 bullets at 6-degree steps
				// from -180 to 174 degrees form a full ring, and their speed uses Multiplier
				// directly rather than num.
				for (int num7 = 0; num7 < 60; num7++)
				{
					Spawn(1, 120, 10, 1, shooter.Position);
					Direction = shooter.PlayerOffset;
					ForwardAxis = Vector3.Transform(Vector3.UnitZ, _3DSTG.MainGame.Camera.YawPitchRotation);
					Rotation = Quaternion.CreateFromAxisAngle(ForwardAxis, MathHelper.ToRadians((float)num7 * 6f - 180f));
					Direction = Vector3.Transform(Direction, Rotation);
					Direction = Vector3.Normalize(Direction);
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / (4f - (float)_3DSTG.MainGame.Stage.Multiplier * 0.3f);
					if (_3DSTG.MainGame.Stage.BonusTimer > 0)
					{
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity *= _3DSTG.MainGame.Stage.SpeedScale;
					}
				}
			}
			return;
		case 16:
			break;
		// Any other FirePattern fires nothing.
		default:
			return;
		}
		// Pattern 16 is the one case that breaks out of the switch. It fires a kind 1 and a kind 2
		// bullet together, which UpdateBullet places at Y = 1 and Y = -1 before pitching both by
		// Age * 15 degrees.
		if (shooter.HasBeenOnScreen && shooter.Age < 150 && shooter.Age % (5 / _3DSTG.MainGame.Stage.SpeedLevel) == 0)
		{
			Spawn(1, 320, 1, 0, shooter.Position);
			Spawn(1, 320, 2, 0, shooter.Position);
		}
	}
	/// <summary>
	/// Per-type firing schedule for bosses, keyed on FirePattern and timed on PatternTimer. num
	/// comes from enemy.Kind in Normal mode and from BlockIndex in Endless mode, capped at 10.
	/// </summary>
	public void SpawnEnemyPattern(Enemy enemy)
	{
		int num = 0;
		if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Normal)
		{
			num = enemy.Kind;
		}
		if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Endless)
		{
			num = _3DSTG.MainGame.Stage.BlockIndex;
		}
		if (num > 10)
		{
			num = 10;
		}
		// None of these patterns apply BonusTimer or SpeedScale, unlike the shooter patterns
		// above. All are timed on PatternTimer after a start delay.
		switch (enemy.FirePattern)
		{
		case 23:
			if (enemy.PatternTimer > 100 && enemy.PatternTimer % (60 - num * 2) == 0)
			{
				// num / 2 + 1 layers of 10 bullets spaced 5 degrees apart, from -25 to 20. In
				// Endless each extra layer's divisor is 0.05 lower; in Normal all layers use 4 -
				// Kind * 0.5 and overlap.
				for (int i = 0; i < num / 2 + 1; i++)
				{
					for (int j = 0; j < 10; j++)
					{
						Spawn(1, 220, 10, 1, enemy.Position);
						Direction = enemy.AimDirection;
						ForwardAxis = Vector3.Transform(Vector3.UnitZ, _3DSTG.MainGame.Camera.YawPitchRotation);
						Rotation = Quaternion.CreateFromAxisAngle(ForwardAxis, MathHelper.ToRadians(j * 5 - 25));
						Direction = Vector3.Normalize(Vector3.Transform(Direction, Rotation));
						if (_3DSTG.MainGame.ScoreDisplayMode == _3DSTG.MainGame.FillState.Normal)
						{
							_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / (4f - (float)enemy.Kind * 0.5f);
						}
						else
						{
							_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / (4f - (float)num * 0.2f - (float)i * 0.05f);
						}
					}
				}
			}
			break;
		case 24:
		{
			if (!(enemy.PatternTimer > 100 && enemy.PatternTimer % (140 - num * 5) == 20))
			{
				break;
			}
			// num7 is num6 + 6 plus a noise term, and indices num6, num6 + 1, num7 and num7 + 1
			// are skipped. For example, num6 = 3 and num7 = 15 leave two 24-degree gaps in the
			// 30-bullet ring of 12-degree steps.
			int num6 = (int)(_3DSTG.MainGame.NextNoise() * 9f);
			int num7 = (int)(_3DSTG.MainGame.NextNoise() * (float)(24 - (num6 + 6))) + (num6 + 6);
			for (int num8 = 0; num8 < 30; num8++)
			{
				if (num8 != num6 && num8 != num6 + 1 && num8 != num7 && num8 != num7 + 1)
				{
					Spawn(1, 320, 10, 1, enemy.Position);
					double num9 = MathHelper.ToRadians((float)(num8 * 12) + _3DSTG.MainGame.ShakeAmount);
					float num10 = (float)Math.Cos(num9);
					float num11 = (float)Math.Sin(num9);
					// Bullets start on a radius-9 ring around the enemy's X, offset by ShakeAmount
					// degrees. Kind 10 does not orbit, so the ring keeps its shape as it travels
					// along -X.
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Position = new Vector3(enemy.Position.X, num11 * 9f, num10 * 9f);
					// Velocity.X grows with Kind; Kind 2 gives -0.13 - 0.03 = -0.16.
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity.X = -0.13f - (float)enemy.Kind * 0.015f;
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity.Y = 0f;
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity.Z = 0f;
				}
			}
			break;
		}
		case 25:
			if (enemy.PatternTimer > 50 && enemy.PatternTimer % (140 - num * 5) == 50)
			{
				// Kind 11 ring with indices 0, 9, 10, 19, 20 and 29 left out. Since 29 and 0 are
				// neighbours, that makes three 2-bullet gaps, and UpdateBullet turns the whole
				// ring 3.6 degrees per age step.
				for (int k = 0; k < 30; k++)
				{
					if (k != 9 && k != 10 && k != 19 && k != 20 && k != 29 && k != 0)
					{
						Spawn(1, 320, 11, 1, enemy.Position);
						// Rotation stores the start angle, which kind 11 reads every frame.
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Rotation = (float)(k * 12) + _3DSTG.MainGame.ShakeAmount;
						double num12 = MathHelper.ToRadians((float)(k * 12) + _3DSTG.MainGame.ShakeAmount);
						float num13 = (float)Math.Cos(num12);
						float num14 = (float)Math.Sin(num12);
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Position = new Vector3(enemy.Position.X, num14 * 9f, num13 * 9f);
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity.X = -0.11f - (float)enemy.Kind * 0.015f;
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity.Y = 0f;
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity.Z = 0f;
					}
				}
			}
			break;
		case 26:
		{
			// The period 180 - Kind * 10 must stay positive, so Kind must be below 18.
			if (!(enemy.PatternTimer > 100 && enemy.PatternTimer % (180 - enemy.Kind * 10) == 50))
			{
				break;
			}
			// Same random two-gap ring as pattern 24, but without the ShakeAmount offset.
			int num1 = (int)(_3DSTG.MainGame.NextNoise() * 9f);
			int num2 = (int)(_3DSTG.MainGame.NextNoise() * (float)(24 - (num1 + 6))) + (num1 + 6);
			for (int l = 0; l < 30; l++)
			{
				if (l != num1 && l != num1 + 1 && l != num2 && l != num2 + 1)
				{
					Spawn(1, 320, 12, 1, enemy.Position);
					double num3 = MathHelper.ToRadians(l * 12);
					float num4 = (float)Math.Cos(num3);
					float num5 = (float)Math.Sin(num3);
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Position = new Vector3(enemy.Position.X, num5 * 9f, num4 * 9f);
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity.X = -0.13f - (float)enemy.Kind * 0.015f;
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity.Y = 0f;
					// Velocity starts as (vx, 0, 1) and is rotated about X by -(l * 12 + 90)
					// degrees. Each kind 12 bullet thus gets a unit push in Y/Z set by its ring
					// angle, which UpdateBullet then turns 6 degrees per frame.
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity.Z = 1f;
					Matrix matrix = Matrix.CreateFromAxisAngle(Vector3.UnitX, MathHelper.ToRadians(-l * 12 - 90));
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Vector3.Transform(_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity, matrix);
				}
			}
			break;
		}
		case 27:
		{
			if (!(enemy.PatternTimer > 100 && enemy.PatternTimer % (140 - num * 5) == 20))
			{
				break;
			}
			// A single gap: indices num8 to num8 + 6 are skipped, seven bullets or 84 degrees.
			// Each extra layer i moves 0.01 faster along -X.
			int num8 = (int)(_3DSTG.MainGame.NextNoise() * 24f);
			for (int i = 0; i < num / 2 + 1; i++)
			{
				for (int j = 0; j < 30; j++)
				{
					if (j < num8 || j > num8 + 6)
					{
						Spawn(1, 320, 10, 1, enemy.Position);
						double num9 = MathHelper.ToRadians(j * 12 + _3DSTG.MainGame.ShakeAmount);
						float num10 = (float)Math.Cos(num9);
						float num11 = (float)Math.Sin(num9);
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Position = new Vector3(enemy.Position.X, num11 * 9f, num10 * 9f);
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity.X = -0.15f - (float)enemy.Kind * 0.015f - (float)i * 0.01f;
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity.Y = 0f;
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity.Z = 0f;
					}
				}
			}
			break;
		}
		case 28:
			if (enemy.PatternTimer > 100 && enemy.PatternTimer % 3 == 0)
			{
				// Every third step after PatternTimer 100, num / 2 + 1 rows fire. The Rotation -1
				// side fires when PatternTimer % 60 is above 20 and the Rotation 1 side when it is
				// below 35, so both fire for remainders 21 to 34.
				for (int num13 = 0; num13 < num / 2 + 1; num13++)
				{
					for (int num14 = 0; num14 < 2; num14++)
					{
						if (num14 == 1)
						{
							if (enemy.PatternTimer % 60 > 20)
							{
								Spawn(1, 320, 13, 1, enemy.Position);
								// Rotation = -1 or 1 picks the side for kind 13, and Spin = row * 3
								// staggers each row's phase.
								_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Rotation = -1f;
								_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Spin = num13 * 3;
								// The -1 side moves faster, -0.24 against -0.2, and both are
								// lowered by Kind * 0.01.
								_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity.X = -0.24f - (float)enemy.Kind * 0.01f;
								_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity.Y = 0f;
								_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity.Z = 0f;
							}
						}
						else if (enemy.PatternTimer % 60 < 35)
						{
							Spawn(1, 320, 13, 1, enemy.Position);
							_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Rotation = 1f;
							_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Spin = num13 * 3;
							_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity.X = -0.2f - (float)enemy.Kind * 0.01f;
							_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity.Y = 0f;
							_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity.Z = 0f;
						}
					}
				}
			}
			break;
		case 29:
			if (enemy.PatternTimer > 100 && enemy.PatternTimer % 2 == 0)
			{
				// Every second step after PatternTimer 100, one kind 10 bullet at Y = 9 and one at
				// Y = -9, both at X speed -0.7, so two straight lines sweep along -X.
				for (int num15 = 0; num15 < 2; num15++)
				{
					if (num15 == 1)
					{
						Spawn(1, 320, 10, 1, enemy.Position);
						// Kind 10 does no orbiting, so these bullets travel straight at ±9 in Y.
						// The Rotation values set here are not read by that kind.
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Position.Y = 9f;
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Position.Z = 0f;
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Rotation = -1f;
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity.X = -0.7f;
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity.Y = 0f;
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity.Z = 0f;
					}
					else
					{
						Spawn(1, 320, 10, 1, enemy.Position);
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Position.Y = -9f;
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Position.Z = 0f;
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Rotation = 1f;
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity.X = -0.7f;
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity.Y = 0f;
						_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity.Z = 0f;
					}
				}
			}
			break;
		case 31:
			if (enemy.PatternTimer > 100 && enemy.PatternTimer % (8 - num / 2) == 0)
			{
				// The period is 8 - num / 2 with integer halving, so num 10 gives 3. The aimed
				// shot then gets a random yaw and roll of NextNoise * 30 - 15 degrees each.
				Spawn(1, 220, 10, 1, enemy.Position);
				Direction = enemy.AimDirection;
				ForwardAxis = Vector3.Transform(Vector3.UnitZ, _3DSTG.MainGame.Camera.YawPitchRotation);
				Direction = Vector3.Normalize(Direction);
				_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / (3.5f - (float)num * 0.1f);
				_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Vector3.Transform(_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity, Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(_3DSTG.MainGame.NextNoise() * 30f - 15f), 0f, MathHelper.ToRadians(_3DSTG.MainGame.NextNoise() * 30f - 15f)));
			}
			break;
		case 32:
			if (enemy.PatternTimer > 100 && enemy.PatternTimer % (8 - num / 2) == 0)
			{
				Spawn(1, 220, 10, 1, enemy.Position);
				Direction = enemy.AimDirection;
				ForwardAxis = Vector3.Transform(Vector3.UnitZ, _3DSTG.MainGame.Camera.YawPitchRotation);
				Direction = Vector3.Normalize(Direction);
				_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / (3.5f - (float)num * 0.1f);
				_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Vector3.Transform(_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity, Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(_3DSTG.MainGame.NextNoise() * 30f - 15f), 0f, MathHelper.ToRadians(_3DSTG.MainGame.NextNoise() * 30f - 15f)));
				// A second bullet, kind 0 with damage type 0, follows with its own divisor 4.5 -
				// Kind * 0.1 and its own random tilt.
				Spawn(1, 220, 0, 0, enemy.Position);
				Direction = enemy.AimDirection;
				ForwardAxis = Vector3.Transform(Vector3.UnitZ, _3DSTG.MainGame.Camera.YawPitchRotation);
				Direction = Vector3.Normalize(Direction);
				_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / (4.5f - (float)enemy.Kind * 0.1f);
				_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Vector3.Transform(_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity, Matrix.CreateFromYawPitchRoll(MathHelper.ToRadians(_3DSTG.MainGame.NextNoise() * 30f - 15f), 0f, MathHelper.ToRadians(_3DSTG.MainGame.NextNoise() * 30f - 15f)));
			}
			break;
		case 30:
			// Fires on the frames where PatternTimer % 10 exceeds 6 - num / 2: 3 frames out of 10 at num 0,
			// 8 out of 10 at num 10.
			if (enemy.PatternTimer > 100 && enemy.PatternTimer % 10 > 6 - num / 2)
			{
				for (int num17 = 0; num17 < 3; num17++)
				{
					// Three bullets per firing frame. Each direction is -X rolled by NextNoise *
					// 360 degrees and turned by the camera rotation, then normalised so the speed
					// is 1 / (3.5 - num * 0.1).
					Spawn(1, 180, 10, 1, enemy.Position);
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Vector3.Transform(new Vector3(-0.3f, 0f, 0f), Matrix.CreateFromYawPitchRoll(0f, 0f, MathHelper.ToRadians(_3DSTG.MainGame.NextNoise() * 360f)));
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Vector3.Transform(_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity, _3DSTG.MainGame.Camera.YawPitchRotation);
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Vector3.Normalize(_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity);
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity /= 3.5f - (float)num * 0.1f;
				}
			}
			break;
		case 36:
			if (enemy.PatternTimer > 120)
			{
				// Every step after PatternTimer 120, two bullets 180 degrees apart whose roll
				// angle moves 5 degrees per step, plus NextNoise * 30 of jitter.
				for (int num18 = 0; num18 < 2; num18++)
				{
					Spawn(1, 180, 10, 1, enemy.Position);
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Vector3.Transform(new Vector3(-0.3f, 0f, 0f), Matrix.CreateFromYawPitchRoll(0f, 0f, MathHelper.ToRadians(_3DSTG.MainGame.NextNoise() * 30f + 15f - (float)(enemy.PatternTimer * 5 - num18 * 180))));
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Vector3.Transform(_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity, _3DSTG.MainGame.Camera.YawPitchRotation);
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Vector3.Normalize(_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity);
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity /= 3.2f - (float)num * 0.1f;
				}
			}
			break;
		case 37:
			if (enemy.PatternTimer > 120)
			{
				// num20 takes -1 and then 1, so the two bullets' roll angles turn in opposite
				// senses at 5 degrees per PatternTimer step.
				for (int num20 = -1; num20 < 2; num20 += 2)
				{
					Spawn(1, 180, 10, 1, enemy.Position);
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Vector3.Transform(new Vector3(-0.3f, 0f, 0f), Matrix.CreateFromYawPitchRoll(0f, 0f, MathHelper.ToRadians(_3DSTG.MainGame.NextNoise() * 30f - 20f - (float)(enemy.PatternTimer * 5 * num20))));
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Vector3.Transform(_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity, _3DSTG.MainGame.Camera.YawPitchRotation);
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Vector3.Normalize(_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity);
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity /= 3.2f - (float)num * 0.1f;
				}
			}
			break;
		case 33:
			// The period 100 - Kind * 5 must stay positive, so Kind must be below 20.
			if (enemy.PatternTimer > 100 && enemy.PatternTimer % (100 - enemy.Kind * 5) == 0)
			{
				for (int num21 = 0; num21 < 30; num21++)
				{
					Spawn(1, 120, 10, 1, enemy.Position);
					Direction = enemy.AimDirection;
					// Two 30-bullet rings tilted ±45 degrees about an axis that turns with Age.
					ForwardAxis = Vector3.Transform(Vector3.UnitZ, Matrix.CreateFromYawPitchRoll(0f, MathHelper.ToRadians(enemy.Age * 0.2f - 45f), 0f));
					Rotation = Quaternion.CreateFromAxisAngle(ForwardAxis, MathHelper.ToRadians((float)num21 * 12f - 180f));
					// Each bullet is +X rotated about ForwardAxis by num21 * 12 - 180 degrees, so
					// each 30-bullet ring covers the full circle. Speed is 1 / (4 - Kind * 0.35).
					Direction = Vector3.Transform(Vector3.UnitX, Rotation);
					Direction = Vector3.Normalize(Direction);
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / (4f - (float)enemy.Kind * 0.35f);
				}
				for (int num22 = 0; num22 < 30; num22++)
				{
					Spawn(1, 120, 10, 1, enemy.Position);
					Direction = enemy.AimDirection;
					ForwardAxis = Vector3.Transform(Vector3.UnitZ, Matrix.CreateFromYawPitchRoll(0f, MathHelper.ToRadians(enemy.Age * 0.2f + 45f), 0f));
					Rotation = Quaternion.CreateFromAxisAngle(ForwardAxis, MathHelper.ToRadians((float)num22 * 12f - 180f));
					Direction = Vector3.Transform(Vector3.UnitX, Rotation);
					Direction = Vector3.Normalize(Direction);
					_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / (4f - (float)enemy.Kind * 0.35f);
				}
			}
			break;
		case 34:
			if (enemy.PatternTimer > 100 && enemy.PatternTimer % (5 - num / 3) == 0)
			{
				// The period is 5 - num / 3 with integer division, so num 9 gives 2. The sine's
				// argument is PatternTimer times num / 2 + 3, a factor of 3 at num 0 and 8 at num
				// 10.
				Spawn(1, 220, 10, 1, enemy.Position);
				// The spread swings up to ±45 degrees, following a sine of PatternTimer.
				float num16 = _3DSTG.MainGame.SinDegreesInt(enemy.PatternTimer * (num / 2 + 3));
				Direction = enemy.AimDirection;
				ForwardAxis = Vector3.Transform(Vector3.UnitZ, _3DSTG.MainGame.Camera.YawPitchRotation);
				Rotation = Quaternion.CreateFromAxisAngle(ForwardAxis, MathHelper.ToRadians(num16 * 45f));
				Direction = Vector3.Normalize(Vector3.Transform(Direction, Rotation));
				_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = Direction / (4f - (float)num * 0.2f);
			}
			break;
		case 35:
			if (enemy.PatternTimer > 100 && enemy.PatternTimer % (5 - num / 3) == 0)
			{
				Spawn(1, 220, 10, 1, enemy.Position);
				// Direction comes from a tilted base vector pitched by Age, not from enemy.AimDirection.
				ForwardAxis = Vector3.Transform(new Vector3(-1f, 0.7f, 0f), Matrix.CreateFromYawPitchRoll(0f, MathHelper.ToRadians(enemy.Age * (num / 2 + 3)), 0f));
				ForwardAxis = Vector3.Normalize(ForwardAxis);
				// The base vector (-1, 0.7, 0) pitched about X keeps X at -1 while its Y/Z part
				// turns with Age. Normalising then gives a unit direction before the speed
				// divisor.
				_3DSTG.MainGame.EnemyBullets.Bullets[_3DSTG.MainGame.Score].Velocity = ForwardAxis / (4f - (float)num * 0.2f);
			}
			break;
		default:
			break;
		}
	}
}
