using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using _3DSTG;

/// <summary>
/// Fixed pool of 150 shots, reused in place. State 0 marks a free slot and State &gt; 0 a live one.
/// </summary>
public sealed class ParticleSystem {
	public Matrix Transform;
	public Bullet2[] Particles;
	public ParticleSystem() {
		// Every slot is filled at construction, so loops over Particles never meet a null.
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
			particle.Velocity = Vector3.Zero;
			particle.Acceleration = Vector3.Zero;
			particle.Heading = Vector3.Zero;
			particle.VelocityX = 0;
			particle.VelocityY = 0;
			particle.Frame = 0;
			particle.Kind = 0;
		}
	}
	/// <summary>
	/// Frame is bumped before moving, so a shot does not move on its first update and only moves
	/// from its second frame on.
	/// </summary>
	public void UpdateParticle(Bullet2 particle) {
		particle.Frame++;
		if (particle.Frame > 1) {
			// Kind 0 moves along X only, Kind 1 follows the ajo position of EffectPool in Y and Z
			// with a camera-rotated offset, and Kind 2 steps along its X/Y velocity rotated by the
			// same matrix.
			if (particle.Kind == 0) {
				particle.Position.X += particle.VelocityX;
			}
			if (particle.Kind == 1) {
				var offset = new Vector3(0f, particle.VelocityY, 0f);
				offset = Vector3.Transform(offset, MainGame.Camera.anh);
				particle.Position.X += particle.VelocityX;
				particle.Position.Y = MainGame.EffectPool.ajo.Y;
				particle.Position.Z = MainGame.EffectPool.ajo.Z;
				particle.Position += offset;
			}
			if (particle.Kind == 2) {
				var step = new Vector3(particle.VelocityX, particle.VelocityY, 0f);
				step = Vector3.Transform(step, MainGame.Camera.anh);
				particle.Position.X += step.X;
				particle.Position.Y += step.Y;
				particle.Position.Z += step.Z;
			}
		}
		// Velocity is reused here to hold the projected screen position, not a speed. The hit
		// tests below read it as screen X/Y.
		particle.Velocity = MainGame.Camera.anv.Project(particle.Position, MainGame.LightViewMatrix, MainGame.ViewMatrix, MainGame.Camera.ant);
		// A shot frees its slot once it is more than 200 pixels off the left or top, past 1490 in
		// X or 900 in Y, or older than 60 frames.
		if (particle.Velocity.X > 1490f || particle.Velocity.X < -200 || particle.Velocity.Y < -200 || particle.Velocity.Y > 900f || particle.Frame > 60) {
			particle.State = 0;
		}
	}
	/// <summary>
	/// All live shots are moved first, then tested, so every hit uses this frame's screen position.
	/// </summary>
	public void ApplyCollisions() {
		for (var index = 0; index < 150; index++) {
			if (Particles[index].State > 0) {
				UpdateParticle(Particles[index]);
			}
		}
		var margin = 0;
		var kind = 0;
		for (var p = 0; p < 150; p++) {
			kind = Particles[p].Kind;
			// Kind 2 shots count as Kind 0 for damage, sparks and scoring. They only keep their
			// own Kind for the wider hit margin.
			if (Particles[p].Kind == 2)
				kind = 0;
			if (Particles[p].State > 0) {
				// Kind 2 gets a 50-pixel margin on each side, which widens its hit box by up to
				// 100 pixels per axis.
				margin = Particles[p].Kind == 2 ? 50 : 0;
				for (var e = 0; e < 200; e++) {
					// State is checked again inside the loop because a hit frees the shot, so it
					// cannot strike a second enemy.
					if (MainGame.Level.jh[e].ht && MainGame.Level.jh[e].hk > 0 && Particles[p].State > 0) {
						var target = MainGame.Level.jh[e].he;
						// The box is offset by 50 in X and by another 50 on the left edge. With a
						// size of 20 and no margin it spans X from target.X-120 to target.X-30 and
						// Y within 20 of target.Y.
						if (target.X - 50 + MainGame.BannedWords.fd[MainGame.Level.jh[e].hn, 2] + margin > Particles[p].Velocity.X - margin && target.X - 50 - MainGame.BannedWords.fd[MainGame.Level.jh[e].hn, 2] - 50 + margin < Particles[p].Velocity.X + margin && target.Y + MainGame.BannedWords.fd[MainGame.Level.jh[e].hn, 2] > Particles[p].Velocity.Y - margin && target.Y - MainGame.BannedWords.fd[MainGame.Level.jh[e].hn, 2] < Particles[p].Velocity.Y + margin) {
							// The base hit is 5 damage. Kind 1 does 10 in total, and other kinds
							// do 12 while aii is above 0.
							MainGame.Level.jh[e].hk -= 5;
							if (kind == 1) {
								MainGame.Level.jh[e].hk -= 5;
							}else if (MainGame.Input2.aii > 0) {
								MainGame.Level.jh[e].hk -= 7;
							}
							for (var spark = 0; spark < 2; spark++) {
								// Looks for a free spark slot in the 1024-entry ring, wrapping to
								// 0. This never ends if all 1024 slots are busy.
								while (MainGame.bar.en[MainGame.bar.em].dy != 0) {
									MainGame.bar.em++;
									if (MainGame.bar.em >= 1024)
										MainGame.bar.em = 0;
								}
								MainGame.bar.en[MainGame.bar.em].dv = Particles[p].Position;
								MainGame.bar.en[MainGame.bar.em].dv.X += 4;
								MainGame.bar.en[MainGame.bar.em].dy = 30;
								MainGame.bar.en[MainGame.bar.em].dx.X = -1 + MainGame.NextSignedRandom() * 0.5f;
								MainGame.bar.en[MainGame.bar.em].dx.Y = MainGame.NextSignedRandom() * 0.5f;
								MainGame.bar.en[MainGame.bar.em].dx.Z = MainGame.NextSignedRandom() * 0.5f;
								MainGame.bar.en[MainGame.bar.em].dz = kind;
							}
							MainGame.Level.jh[e].hu = kind + 4;
							MainGame.Level.jh[e].hd.X += (kind + 3) * 0.03f;
							if (MainGame.Level.jh[e].hk <= 0) {
								MainGame.Level.jt(MainGame.Level.jh[e], target);
								if (MainGame.ScoreDisplayMode == MainGame.FillState.bjk) {
									MainGame.Input2.aip++;
								}
								if (kind == 1) {
									MainGame.Input2.aia++;
									if (MainGame.Save.showlasermultiplier && MainGame.ScoreDisplayMode == MainGame.FillState.bjj) {
										var slot = 0;
										// Takes the first free popup slot. There is no bound here,
										// so this runs off the array if every slot is busy.
										while (MainGame.bar.eo[slot].ec != 0) {
											slot++;
										}
										MainGame.bar.eo[slot].ec = 60;
										MainGame.bar.eo[slot].ed = MainGame.Input2.aia;
										MainGame.bar.eo[slot].ea.X = -5 + MainGame.Level.jh[e].hd.X + (MainGame.NextFloat() - 0.5f) * MainGame.Input2.aia * 0.3f;
										MainGame.bar.eo[slot].ea.Y = MainGame.Level.jh[e].hd.Y + (MainGame.NextFloat() - 0.5f) * MainGame.Input2.aia * 0.7f;
										MainGame.bar.eo[slot].ea.Z = MainGame.Level.jh[e].hd.Z + (MainGame.NextFloat() - 0.5f) * MainGame.Input2.aia * 0.7f;
									}
									if (MainGame.Save.showlasermultiplier && MainGame.ScoreDisplayMode == MainGame.FillState.bjk) {
										var slot = 0;
										while (MainGame.bar.eo[slot].ec != 0) {
											slot++;
										}
										MainGame.bar.eo[slot].ec = 60;
										MainGame.bar.eo[slot].ed = (int)MainGame.Input2.ain;
										MainGame.bar.eo[slot].ea.X = -5 + MainGame.Level.jh[e].hd.X + (MainGame.NextFloat() - 0.5f) * (int)MainGame.Input2.ain * 0.3f;
										MainGame.bar.eo[slot].ea.Y = MainGame.Level.jh[e].hd.Y + (MainGame.NextFloat() - 0.5f) * (int)MainGame.Input2.ain * 0.7f;
										MainGame.bar.eo[slot].ea.Z = MainGame.Level.jh[e].hd.Z + (MainGame.NextFloat() - 0.5f) * (int)MainGame.Input2.ain * 0.7f;
									}
									if (MainGame.ScoreDisplayMode == MainGame.FillState.bjj) {
										// In bjj mode the kill is worth aia times aho times the
										// enemy's fd score. For example, aia 3, aho 2 and score 50
										// gives 300.
										MainGame.Input2.ahf += MainGame.Input2.aia * MainGame.Input2.aho * MainGame.BannedWords.fd[MainGame.Level.jh[e].hn, 1];
									}else {
										MainGame.Input2.ahf += (int)(200 * MainGame.Input2.ain * MainGame.BannedWords.fd[MainGame.Level.jh[e].hn, 1]);
										// The multiplier ain only decays while ahv is 0 or less,
										// and it never drops below 1.
										if (MainGame.Input2.ahv <= 0) {
											MainGame.Input2.ain -= MainGame.Input2.aiv;
											if (MainGame.Input2.ain < 1)
												MainGame.Input2.ain = 1;
										}
									}
									MainGame.Input2.ahh += MainGame.Input2.aia;
								}else {
									if (MainGame.Save.showlasermultiplier && MainGame.ScoreDisplayMode == MainGame.FillState.bjk) {
										var slot = 0;
										while (MainGame.bar.eo[slot].ec != 0) {
											slot++;
										}
										MainGame.bar.eo[slot].ec = 60;
										MainGame.bar.eo[slot].ed = 1;
										MainGame.bar.eo[slot].ea.X = -5 + MainGame.Level.jh[e].hd.X + (MainGame.NextFloat() - 0.5f) * 0.3f;
										MainGame.bar.eo[slot].ea.Y = MainGame.Level.jh[e].hd.Y + (MainGame.NextFloat() - 0.5f) * 0.7f;
										MainGame.bar.eo[slot].ea.Z = MainGame.Level.jh[e].hd.Z + (MainGame.NextFloat() - 0.5f) * 0.7f;
									}
									if (MainGame.ScoreDisplayMode == MainGame.FillState.bjj) {
										MainGame.Input2.ahf += MainGame.Input2.aho * MainGame.BannedWords.fd[MainGame.Level.jh[e].hn, 1];
									}else {
										MainGame.Input2.ahf += 200 * MainGame.BannedWords.fd[MainGame.Level.jh[e].hn, 1];
										// Non-Kind-1 kills raise ain by 0.3 for types 0 to 3 and
										// by 1.5 for higher types.
										if (MainGame.Level.jh[e].hn <= 3) {
											MainGame.Input2.ain += 0.3f;
										}else {
											MainGame.Input2.ain += 1.5f;
										}
									}
								}
								if (MainGame.ScoreDisplayMode == MainGame.FillState.bjk && MainGame.Level.jh[e].hn == 7) {
									MainGame.Levels.sg(MainGame.Level.jh[e].he, MainGame.PickRandomBucket());
								}
							}
							if (MainGame.Level.jh[e].hn == 7) {
								MainGame.SpawnEffect(MainGame.Level.jh[e].hd);
							}
							Particles[p].State = 0;
							if (kind == 0) {
								MainGame.bar.et(MainGame.Level.jh[e].hd, 15);
							}
							if (kind == 1) {
								MainGame.bar.eu(MainGame.Level.jh[e].hd, 25);
							}
						}
					}
				}
				for (var boss = 0; boss < 3; boss++) {
					// Bosses only take hits while gz is 0.
					if (MainGame.Hud.gx[boss].gi > 0 && Particles[p].State > 0 && MainGame.Hud.gz == 0) {
						var bossPosition = MainGame.Hud.gx[boss].gc;
						// The boss position is tested against the shot's projected screen
						// position, using the radius from column 2 of fe.
						if (Vector3.Distance(MainGame.Hud.gx[boss].gc, Particles[p].Velocity) < MainGame.BannedWords.fe[MainGame.Hud.gx[boss].gl, 2]) {
							MainGame.Hud.gx[boss].gi -= 5;
							if (MainGame.ScoreDisplayMode == MainGame.FillState.bjk) {
								MainGame.Input2.ain += 0.005f;
								if (Particles[p].Kind == 1) {
									MainGame.Input2.ain += 0.01f;
								}
							}
							if (Particles[p].Kind == 1) {
								MainGame.Hud.gx[boss].gi -= 5;
							}else if (MainGame.Input2.aii > 0) {
								MainGame.Hud.gx[boss].gi -= 7;
							}
							for (var spark = 0; spark < 2; spark++) {
								while (MainGame.bar.en[MainGame.bar.em].dy != 0) {
									MainGame.bar.em++;
									if (MainGame.bar.em >= 1024)
										MainGame.bar.em = 0;
								}
								MainGame.bar.en[MainGame.bar.em].dv = Particles[p].Position;
								MainGame.bar.en[MainGame.bar.em].dv.X += 1;
								MainGame.bar.en[MainGame.bar.em].dy = 30;
								MainGame.bar.en[MainGame.bar.em].dx.X = -1 + MainGame.NextSignedRandom() * 0.5f;
								MainGame.bar.en[MainGame.bar.em].dx.Y = MainGame.NextSignedRandom() * 0.5f;
								MainGame.bar.en[MainGame.bar.em].dx.Z = MainGame.NextSignedRandom() * 0.5f;
								MainGame.bar.en[MainGame.bar.em].dz = kind;
							}
							MainGame.Hud.gx[boss].gq = kind + 4;
							if (MainGame.Hud.gx[boss].gi <= 0) {
								MainGame.Camera.anm = 10;
								// The kill point is scaled to a 0–1 screen fraction against 1280
								// by 720.
								MainGame.Camera.anq = bossPosition.X / 1280f;
								MainGame.Camera.anr = bossPosition.Y / 720f;
								if (MainGame.ScoreDisplayMode == MainGame.FillState.bjj) {
									MainGame.Input2.ahf += MainGame.BannedWords.fe[MainGame.Hud.gx[boss].gl, 1] * MainGame.Input2.aho;
								}else {
									// In this mode the boss reward is read from row gl+5, so fe
									// needs at least five rows beyond any boss gl used.
									MainGame.Input2.ahf += (int)(MainGame.BannedWords.fe[MainGame.Hud.gx[boss].gl + 5, 1] * MainGame.Input2.ain);
								}
							}
							Particles[p].State = 0;
							if (kind == 0) {
								MainGame.bar.et(Particles[p].Position, 15);
							}
							if (kind == 1) {
								MainGame.bar.eu(Particles[p].Position, 25);
							}
						}
					}
				}
			}
		}
	}
}
