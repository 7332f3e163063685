/*
 * Runs a fixed pool of 150 Bullet2 shots, where State above 0 marks a live one. ApplyCollisions
 * first advances every live shot through UpdateParticle, which moves it by Kind, projects it to
 * screen space and retires it. It then tests each live shot against up to 200 spawner targets and
 * three bosses. A hit deals damage and writes sparks into the shared MainGame.ParticleEffects
 * pool. A kill adds to Stage.PeakChain and adjusts Tempo, ShakeAmount and popups according to
 * ScoreDisplayMode.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using _3DSTG;

public sealed class ParticleSystem {
	public Matrix Transform;
	public Bullet2[] Particles;
	/// <summary>
	/// Creates every slot up front so the loops never meet a null entry; State 0 marks a slot free.
	/// </summary>
	public ParticleSystem() {
		Particles = new Bullet2[150];
		for (var index = 0; index < 150; index++) {
			Particles[index] = new Bullet2();
			Particles[index].State = 0;
		}
	}
	public void ResetParticles() {
		for (var index = 0; index < 150; index++) {
			var particle = Particles[index];
			particle.State = 0;
			particle.Position = Vector3.Zero;
			particle.ScreenPosition = Vector3.Zero;
			particle.Acceleration = Vector3.Zero;
			particle.Heading = Vector3.Zero;
			particle.VelocityX = 0;
			particle.VelocityY = 0;
			particle.Frame = 0;
			particle.Kind = 0;
		}
	}
	/// <summary>
	/// Frame counts updates since spawn, and movement is skipped until Frame passes 1, so a shot
	/// spawned with Frame 0 is projected once at its spawn point before it moves.
	/// </summary>
	public void UpdateParticle(Bullet2 particle) {
		particle.Frame++;
		if (particle.Frame > 1) {
			// Kind 0 moves along X only, Kind 1 follows the SpawnPosition position of Player in Y and Z
			// with a camera-rotated offset, and Kind 2 steps along its X/Y velocity rotated by the
			// same matrix.
			if (particle.Kind == 0) {
				particle.Position.X += particle.VelocityX;
			}
			if (particle.Kind == 1) {
				// VelocityY acts as a fixed offset, not a per-frame step: Y and Z are reset to the
				// player's SpawnPosition every update before the rotated offset is added, so only
				// X accumulates and the shot stays level with the player.
				var offset = new Vector3(0f, particle.VelocityY, 0f);
				offset = Vector3.Transform(offset, MainGame.Camera.YawPitchRotation);
				particle.Position.X += particle.VelocityX;
				particle.Position.Y = MainGame.Player.SpawnPosition.Y;
				particle.Position.Z = MainGame.Player.SpawnPosition.Z;
				particle.Position += offset;
			}
			if (particle.Kind == 2) {
				// Here all three axes accumulate the rotated step, including X, so the shot moves
				// in a straight line along the rotated direction.
				var step = new Vector3(particle.VelocityX, particle.VelocityY, 0f);
				step = Vector3.Transform(step, MainGame.Camera.YawPitchRotation);
				particle.Position.X += step.X;
				particle.Position.Y += step.Y;
				particle.Position.Z += step.Z;
			}
		}
		// The hit tests below read the projected screen position as screen X/Y.
		particle.ScreenPosition = MainGame.Camera.ScreenViewport.Project(particle.Position, MainGame.LightViewMatrix, MainGame.ViewMatrix, MainGame.Camera.BaseView);
		// A live shot is retired when its projected X leaves -200 to 1490, its Y leaves -200 to
		// 900, or Frame passes 60.
		if (particle.ScreenPosition.X > 1490f || particle.ScreenPosition.X < -200 || particle.ScreenPosition.Y < -200 || particle.ScreenPosition.Y > 900f || particle.Frame > 60) {
			particle.State = 0;
		}
	}
	/// <summary>
	/// Every live shot is moved before any test, so all hit checks compare this frame's projected
	/// positions.
	/// </summary>
	public void ApplyCollisions() {
		for (var index = 0; index < 150; index++) {
			if (Particles[index].State > 0) {
				UpdateParticle(Particles[index]);
			}
		}
		var margin = 0;
		// kind drives damage, spark Kind, hit shake and reward, and maps Kind 2 to 0; margin below
		// still reads the raw Kind.
		var kind = 0;
		for (var p = 0; p < 150; p++) {
			kind = Particles[p].Kind;
			if (Particles[p].Kind == 2)
				kind = 0;
			if (Particles[p].State > 0) {
				// Kind 2 shots get a 50 pixel margin that widens their hit box; the others use 0.
				margin = Particles[p].Kind == 2 ? 50 : 0;
				for (var e = 0; e < 200; e++) {
					// State is rechecked because a shot is spent on its first hit, so it cannot
					// hit a second target in this loop or any boss afterwards.
					if (MainGame.Spawner.Targets[e].HasBeenOnScreen && MainGame.Spawner.Targets[e].HitPoints > 0 && Particles[p].State > 0) {
						var target = MainGame.Spawner.Targets[e].ScreenPosition;
						// With r from column 2 of WaveCounts for the target's Kind, a hit needs
						// screen X strictly between target.X - 100 - r and target.X - 50 + r +
						// 2·margin, and Y strictly within r + margin of target.Y; for example r
						// 20, margin 0 and a target at (500, 300) accept X 380 to 470 and Y 280 to
						// 320.
						if (target.X - 50 + MainGame.BannedWords.WaveCounts[MainGame.Spawner.Targets[e].Kind, 2] + margin > Particles[p].ScreenPosition.X - margin && target.X - 50 - MainGame.BannedWords.WaveCounts[MainGame.Spawner.Targets[e].Kind, 2] - 50 + margin < Particles[p].ScreenPosition.X + margin && target.Y + MainGame.BannedWords.WaveCounts[MainGame.Spawner.Targets[e].Kind, 2] > Particles[p].ScreenPosition.Y - margin && target.Y - MainGame.BannedWords.WaveCounts[MainGame.Spawner.Targets[e].Kind, 2] < Particles[p].ScreenPosition.Y + margin) {
							// The base hit is 5 damage. Kind 1 does 10 in total, and other kinds
							// do 12 while ComboTimer is above 0.
							MainGame.Spawner.Targets[e].HitPoints -= 5;
							if (kind == 1) {
								MainGame.Spawner.Targets[e].HitPoints -= 5;
							}else if (MainGame.Stage.ComboTimer > 0) {
								MainGame.Spawner.Targets[e].HitPoints -= 7;
							}
							for (var spark = 0; spark < 2; spark++) {
								// Moves the shared ParticleCount cursor, wrapping at 1024, to the
								// next slot with Frame 0; setting Frame to 30 below marks the slot
								// taken, so the second spark's search passes over it.
								while (MainGame.ParticleEffects.Particles[MainGame.ParticleEffects.ParticleCount].Frame != 0) {
									MainGame.ParticleEffects.ParticleCount++;
									if (MainGame.ParticleEffects.ParticleCount >= 1024)
										MainGame.ParticleEffects.ParticleCount = 0;
								}
								MainGame.ParticleEffects.Particles[MainGame.ParticleEffects.ParticleCount].Position = Particles[p].Position;
								MainGame.ParticleEffects.Particles[MainGame.ParticleEffects.ParticleCount].Position.X += 4;
								MainGame.ParticleEffects.Particles[MainGame.ParticleEffects.ParticleCount].Frame = 30;
								MainGame.ParticleEffects.Particles[MainGame.ParticleEffects.ParticleCount].Acceleration.X = -1 + MainGame.NextSignedRandom() * 0.5f;
								MainGame.ParticleEffects.Particles[MainGame.ParticleEffects.ParticleCount].Acceleration.Y = MainGame.NextSignedRandom() * 0.5f;
								MainGame.ParticleEffects.Particles[MainGame.ParticleEffects.ParticleCount].Acceleration.Z = MainGame.NextSignedRandom() * 0.5f;
								MainGame.ParticleEffects.Particles[MainGame.ParticleEffects.ParticleCount].Kind = kind;
							}
							// HitShake becomes 4 for kind 0 and 5 for kind 1, and the target moves
							// in X by 0.09 or 0.12.
							MainGame.Spawner.Targets[e].HitShake = kind + 4;
							MainGame.Spawner.Targets[e].Position.X += (kind + 3) * 0.03f;
							if (MainGame.Spawner.Targets[e].HitPoints <= 0) {
								MainGame.Spawner.DestroyTarget(MainGame.Spawner.Targets[e], target);
								if (MainGame.ScoreDisplayMode == MainGame.FillState.Endless) {
									MainGame.Stage.HitTarget++;
								}
								// ShakeAmount is incremented first, so the popup Count, the Normal
								// reward and the ComboGauge increase for this kill all use the new
								// value.
								if (kind == 1) {
									MainGame.Stage.ShakeAmount++;
									if (MainGame.Save.showlasermultiplier && MainGame.ScoreDisplayMode == MainGame.FillState.Normal) {
										var slot = 0;
										// The first Segments entry with Index 0 is taken as free,
										// and setting Index to 60 claims it.
										while (MainGame.ParticleEffects.Segments[slot].Index != 0) {
											slot++;
										}
										MainGame.ParticleEffects.Segments[slot].Index = 60;
										MainGame.ParticleEffects.Segments[slot].Count = MainGame.Stage.ShakeAmount;
										// Subtracting 0.5 from NextFloat centres the jitter on the
										// target, and the ShakeAmount factor makes higher counts
										// scatter more widely.
										MainGame.ParticleEffects.Segments[slot].Start.X = -5 + MainGame.Spawner.Targets[e].Position.X + (MainGame.NextFloat() - 0.5f) * MainGame.Stage.ShakeAmount * 0.3f;
										MainGame.ParticleEffects.Segments[slot].Start.Y = MainGame.Spawner.Targets[e].Position.Y + (MainGame.NextFloat() - 0.5f) * MainGame.Stage.ShakeAmount * 0.7f;
										MainGame.ParticleEffects.Segments[slot].Start.Z = MainGame.Spawner.Targets[e].Position.Z + (MainGame.NextFloat() - 0.5f) * MainGame.Stage.ShakeAmount * 0.7f;
									}
									if (MainGame.Save.showlasermultiplier && MainGame.ScoreDisplayMode == MainGame.FillState.Endless) {
										var slot = 0;
										while (MainGame.ParticleEffects.Segments[slot].Index != 0) {
											slot++;
										}
										MainGame.ParticleEffects.Segments[slot].Index = 60;
										// The popup shows Tempo truncated to an int, for example 2
										// for Tempo 2.7, and the jitter uses the same value.
										MainGame.ParticleEffects.Segments[slot].Count = (int)MainGame.Stage.Tempo;
										MainGame.ParticleEffects.Segments[slot].Start.X = -5 + MainGame.Spawner.Targets[e].Position.X + (MainGame.NextFloat() - 0.5f) * (int)MainGame.Stage.Tempo * 0.3f;
										MainGame.ParticleEffects.Segments[slot].Start.Y = MainGame.Spawner.Targets[e].Position.Y + (MainGame.NextFloat() - 0.5f) * (int)MainGame.Stage.Tempo * 0.7f;
										MainGame.ParticleEffects.Segments[slot].Start.Z = MainGame.Spawner.Targets[e].Position.Z + (MainGame.NextFloat() - 0.5f) * (int)MainGame.Stage.Tempo * 0.7f;
									}
									if (MainGame.ScoreDisplayMode == MainGame.FillState.Normal) {
										// In Normal mode the kill is worth ShakeAmount times MissCount times the
										// enemy's WaveCounts score. For example, ShakeAmount 3, MissCount 2 and score 50
										// gives 300.
										MainGame.Stage.PeakChain += MainGame.Stage.ShakeAmount * MainGame.Stage.MissCount * MainGame.BannedWords.WaveCounts[MainGame.Spawner.Targets[e].Kind, 1];
									}else {
										// Uses Tempo before the decay below, for example Tempo 1.5
										// and score 40 give (int)(200 * 1.5 * 40) = 12000.
										MainGame.Stage.PeakChain += (int)(200 * MainGame.Stage.Tempo * MainGame.BannedWords.WaveCounts[MainGame.Spawner.Targets[e].Kind, 1]);
										// The multiplier Tempo only decays while BonusTimer is 0 or less,
										// and it never drops below 1.
										if (MainGame.Stage.BonusTimer <= 0) {
											// Only Kind 1 kills outside Normal mode reach this
											// decay.
											MainGame.Stage.Tempo -= MainGame.Stage.DecaySpeed;
											if (MainGame.Stage.Tempo < 1)
												MainGame.Stage.Tempo = 1;
										}
									}
									MainGame.Stage.ComboGauge += MainGame.Stage.ShakeAmount;
								}else {
									if (MainGame.Save.showlasermultiplier && MainGame.ScoreDisplayMode == MainGame.FillState.Endless) {
										var slot = 0;
										while (MainGame.ParticleEffects.Segments[slot].Index != 0) {
											slot++;
										}
										MainGame.ParticleEffects.Segments[slot].Index = 60;
										MainGame.ParticleEffects.Segments[slot].Count = 1;
										MainGame.ParticleEffects.Segments[slot].Start.X = -5 + MainGame.Spawner.Targets[e].Position.X + (MainGame.NextFloat() - 0.5f) * 0.3f;
										MainGame.ParticleEffects.Segments[slot].Start.Y = MainGame.Spawner.Targets[e].Position.Y + (MainGame.NextFloat() - 0.5f) * 0.7f;
										MainGame.ParticleEffects.Segments[slot].Start.Z = MainGame.Spawner.Targets[e].Position.Z + (MainGame.NextFloat() - 0.5f) * 0.7f;
									}
									if (MainGame.ScoreDisplayMode == MainGame.FillState.Normal) {
										// Without the ShakeAmount factor, MissCount 2 and score 50
										// give 100.
										MainGame.Stage.PeakChain += MainGame.Stage.MissCount * MainGame.BannedWords.WaveCounts[MainGame.Spawner.Targets[e].Kind, 1];
									}else {
										MainGame.Stage.PeakChain += 200 * MainGame.BannedWords.WaveCounts[MainGame.Spawner.Targets[e].Kind, 1];
										// Non-Kind-1 kills raise Tempo by 0.3 for types 0 to 3 and
										// by 1.5 for higher types.
										if (MainGame.Spawner.Targets[e].Kind <= 3) {
											MainGame.Stage.Tempo += 0.3f;
										}else {
											MainGame.Stage.Tempo += 1.5f;
										}
									}
								}
								// In Endless mode a Kind 7 kill also fires a projectile at the
								// target's screen position, with a bucket chosen by
								// PickRandomBucket.
								if (MainGame.ScoreDisplayMode == MainGame.FillState.Endless && MainGame.Spawner.Targets[e].Kind == 7) {
									MainGame.GameEffects.FireProjectile(MainGame.Spawner.Targets[e].ScreenPosition, MainGame.PickRandomBucket());
								}
							}
							// Runs on every hit on a Kind 7 target, whether or not it kills.
							if (MainGame.Spawner.Targets[e].Kind == 7) {
								MainGame.SpawnEffect(MainGame.Spawner.Targets[e].Position);
							}
							Particles[p].State = 0;
							// Sparks burst at the target's position; kind 0 here includes Kind 2
							// shots.
							if (kind == 0) {
								MainGame.ParticleEffects.SpawnSmallSparks(MainGame.Spawner.Targets[e].Position, 15);
							}
							if (kind == 1) {
								MainGame.ParticleEffects.SpawnLargeSparks(MainGame.Spawner.Targets[e].Position, 25);
							}
						}
					}
				}
				for (var boss = 0; boss < 3; boss++) {
					// Bosses only take hits while knockbackTimer is 0.
					if (MainGame.Bosses.enemies[boss].HitPoints > 0 && Particles[p].State > 0 && MainGame.Bosses.knockbackTimer == 0) {
						var bossPosition = MainGame.Bosses.enemies[boss].ScreenPosition;
						// The boss position is tested against the shot's projected screen
						// position, using the radius from column 2 of WaveStats.
						if (Vector3.Distance(MainGame.Bosses.enemies[boss].ScreenPosition, Particles[p].ScreenPosition) < MainGame.BannedWords.WaveStats[MainGame.Bosses.enemies[boss].Kind, 2]) {
							MainGame.Bosses.enemies[boss].HitPoints -= 5;
							if (MainGame.ScoreDisplayMode == MainGame.FillState.Endless) {
								// Endless mode raises Tempo on each boss hit: 0.005 normally, or
								// 0.015 in total for Kind 1 shots.
								MainGame.Stage.Tempo += 0.005f;
								if (Particles[p].Kind == 1) {
									MainGame.Stage.Tempo += 0.01f;
								}
							}
							if (Particles[p].Kind == 1) {
								MainGame.Bosses.enemies[boss].HitPoints -= 5;
							}else if (MainGame.Stage.ComboTimer > 0) {
								MainGame.Bosses.enemies[boss].HitPoints -= 7;
							}
							for (var spark = 0; spark < 2; spark++) {
								while (MainGame.ParticleEffects.Particles[MainGame.ParticleEffects.ParticleCount].Frame != 0) {
									MainGame.ParticleEffects.ParticleCount++;
									if (MainGame.ParticleEffects.ParticleCount >= 1024)
										MainGame.ParticleEffects.ParticleCount = 0;
								}
								MainGame.ParticleEffects.Particles[MainGame.ParticleEffects.ParticleCount].Position = Particles[p].Position;
								MainGame.ParticleEffects.Particles[MainGame.ParticleEffects.ParticleCount].Position.X += 1;
								MainGame.ParticleEffects.Particles[MainGame.ParticleEffects.ParticleCount].Frame = 30;
								MainGame.ParticleEffects.Particles[MainGame.ParticleEffects.ParticleCount].Acceleration.X = -1 + MainGame.NextSignedRandom() * 0.5f;
								MainGame.ParticleEffects.Particles[MainGame.ParticleEffects.ParticleCount].Acceleration.Y = MainGame.NextSignedRandom() * 0.5f;
								MainGame.ParticleEffects.Particles[MainGame.ParticleEffects.ParticleCount].Acceleration.Z = MainGame.NextSignedRandom() * 0.5f;
								MainGame.ParticleEffects.Particles[MainGame.ParticleEffects.ParticleCount].Kind = kind;
							}
							MainGame.Bosses.enemies[boss].HitShake = kind + 4;
							if (MainGame.Bosses.enemies[boss].HitPoints <= 0) {
								// ZoomLevel and FovBlend get the boss's screen position divided by
								// 1280 and 720, so a boss at (640, 360) gives 0.5 and 0.5.
								MainGame.Camera.ShakeFrames = 10;
								MainGame.Camera.ZoomLevel = bossPosition.X / 1280f;
								MainGame.Camera.FovBlend = bossPosition.Y / 720f;
								if (MainGame.ScoreDisplayMode == MainGame.FillState.Normal) {
									// Normal mode pays column 1 of the boss's WaveStats row times
									// MissCount; for example 500 and MissCount 2 give 1000.
									MainGame.Stage.PeakChain += MainGame.BannedWords.WaveStats[MainGame.Bosses.enemies[boss].Kind, 1] * MainGame.Stage.MissCount;
								}else {
									// In this mode the boss reward is read from row Kind+5, so WaveStats
									// needs at least five rows beyond any boss Kind used.
									MainGame.Stage.PeakChain += (int)(MainGame.BannedWords.WaveStats[MainGame.Bosses.enemies[boss].Kind + 5, 1] * MainGame.Stage.Tempo);
								}
							}
							Particles[p].State = 0;
							// Unlike the target hits, these sparks appear at the shot's position
							// rather than the boss's.
							if (kind == 0) {
								MainGame.ParticleEffects.SpawnSmallSparks(Particles[p].Position, 15);
							}
							if (kind == 1) {
								MainGame.ParticleEffects.SpawnLargeSparks(Particles[p].Position, 25);
							}
						}
					}
				}
			}
		}
	}
}
